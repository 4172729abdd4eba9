/*
 * Exports the MNWFSKMCVE deduction calculator, which delegates entirely to the base class's
 * DeductMingWaiQiangMianJiLaw. The NonShared policy makes MEF create a new instance for each
 * import.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.FINISHING_FINISHED_GROSS_FOR_MEASUREMENT, "MNWFSKMCVE")]
    public class QiangMianMnwfskmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // When either argument is null, the method returns quietly and no deduction happens.
            if (i != null && o != null)
            {
                base.DeductMingWaiQiangMianJiLaw(i, o);
            }
        }
    }
}
