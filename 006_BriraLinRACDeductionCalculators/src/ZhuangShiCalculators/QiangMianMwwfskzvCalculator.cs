/*
 * Exports the MWWFSKZV deduction calculator, which delegates its deduction entirely to the
 * inherited DeductMingWaiQiangMianJiLaw. Because the part is NonShared, MEF builds a new instance
 * for each import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.FINISHING_FINISHED_GROSS_FOR_MEASUREMENT, "MWWFSKZV")]
    public class QiangMianMwwfskzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // With a null options or result argument, the deduction is skipped silently rather
            // than throwing.
            if (i != null && o != null)
            {
                base.DeductMingWaiQiangMianJiLaw(i, o);
            }
        }
    }
}
