/*
 * Calculator for QiangMian under key "WFSBLBSC" that works with related components of type BanQi
 * or DiJiao. GetDeductComponents returns those components. DedcutCompoent then refines a result
 * that already exists: it calls TrimBuildTotalData on the first such component, passing the
 * inherited isExtend flag, and stores what it returns. If no component matches, it reports both
 * types as missing.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Revit.Calculator.Common;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "WFSBLBSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianWfsblbscCalculator: BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The list is newly built on every call, and its order follows GetCBComponents.
            return ((ModelInstance)i.CurrentConponent).GetCBComponents().Where(p => p.ComponentType == ComponentType.BanQi || p.ComponentType == ComponentType.DiJiao).ToList();
        }

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // If AdjuestResult is empty the method does nothing at all, not even the
            // missing-component message; a null AdjuestResult throws here.
            if (o.AdjuestResult.Count > 0)
            {
                var casidiff = ((ModelInstance)i.CurrentConponent);

                // This filter applies the same BanQi/DiJiao rule as GetDeductComponents, through
                // DedcutComponent.
                var fsk = casidiff.GetCBComponents().Where(Ds => DedcutComponent(Ds)).ToList();

                // ToList never returns null, so the Count test alone decides the branch.
                if (fsk != null && fsk.Count > 0)
                {
                    // isExtend is not declared in this class; it comes from the base class.
                    var ji = i.CalcOptProc.TrimBuildTotalData(fsk.FirstOrDefault(), casidiff, isExtend);
                    o.AdjuestResult = ji;
                }
                else
                {
                    var ji = ResultAdapter.NotExist(casidiff, new[] { ComponentType.BanQi, ComponentType.DiJiao }, "墙面的计算思路(BanQi或DIJiao)");
                    i.CalcOptProc.MoreResult.AddRange(ji.Select(p => (MessageInstance)p));
                }
            }
        }

        /// <summary>
        /// Returns true for BanQi or DiJiao and false for every other type.
        /// </summary>
        private bool DedcutComponent(ModelInstance ji)
        {
            return (ji.ComponentType == ComponentType.BanQi || ji.ComponentType == ComponentType.DiJiao);
        }

    }
}
