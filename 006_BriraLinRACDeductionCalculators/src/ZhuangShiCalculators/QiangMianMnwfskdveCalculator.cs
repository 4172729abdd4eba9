/*
 * Provides the MNWFSKDVE deduction calculator, which forwards its work to the inherited
 * DeductMingWaiQiangMianJiLaw. Because of the NonShared creation policy, MEF builds a separate
 * instance for every import.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.FINISHING_FINISHED_GROSS_FOR_MEASUREMENT, "MNWFSKDVE")]
    public class QiangMianMnwfskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // A null argument on either side turns the call into a silent no-op instead of an
            // exception.
            if (i != null && o != null)
            {
                base.DeductMingWaiQiangMianJiLaw(i, o);
            }
        }
    }
}
