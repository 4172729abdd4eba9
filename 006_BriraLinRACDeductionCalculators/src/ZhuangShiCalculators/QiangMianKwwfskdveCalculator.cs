/*
 * Calculator for ComponentType.QiangMian under key "KWWFSKDVE" that follows the same path as the
 * KongXiao variant but looks up KongDi. The first related KongDi component is passed with the
 * current instance to CalcOptProc.DedcutTotalData, and that result replaces o.AdjuestResult.
 * Otherwise NotExist messages are appended to MoreResult.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Revit.Calculator.Common;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFSKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The cast throws InvalidCastException if CurrentConponent is not a ModelInstance.
            var casidiff = ((ModelInstance)i.CurrentConponent);

            // FirstOrDefault returns null when no KongDi is related, which selects the message
            // branch.
            var fsk = casidiff.GetCBComponents(ComponentType.KongDi).FirstOrDefault();

            if (fsk != null)
            {
                var ji = i.CalcOptProc.DedcutTotalData(fsk, casidiff);
                o.AdjuestResult = ji;
            }

            else
            {
                // In this branch o.AdjuestResult is left unchanged.
                var ji = ResultAdapter.NotExist(casidiff, ComponentType.KongDi,"墙面的计算思路(KongDi)");
                i.CalcOptProc.MoreResult.AddRange(ji.Select(p =>(MessageInstance) p));
            }
         
        }
    }
}
