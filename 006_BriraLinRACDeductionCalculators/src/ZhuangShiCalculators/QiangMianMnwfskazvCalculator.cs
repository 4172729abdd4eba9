/*
 * Calculator for QiangMian under key "MNWFSKAZV" that uses the current ModelInstance's first
 * related KongCao component. If it exists, CalcOptProc.DedcutTotalData computes the result, which
 * replaces o.AdjuestResult. Otherwise NotExist messages for KongCao are added to MoreResult and o
 * keeps its earlier state.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "MNWFSKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMnwfskazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var casidiff = ((ModelInstance)i.CurrentConponent);

            // If several KongCao components are related, only the first one in GetCBComponents
            // order counts.
            var fsk = casidiff.GetCBComponents(ComponentType.KongCao).FirstOrDefault();

            if (fsk != null)
            {
                var ji = i.CalcOptProc.DedcutTotalData(fsk, casidiff);
                o.AdjuestResult = ji;
            }
            else
            {
                var ji = ResultAdapter.NotExist(casidiff, ComponentType.KongCao, "墙面的计算思路(KongCao)");
                // Every item from NotExist is cast to MessageInstance, and an incompatible item
                // throws here.
                i.CalcOptProc.MoreResult.AddRange(ji.Select(p =>(MessageInstance) p));
            }
        }
    }
}
