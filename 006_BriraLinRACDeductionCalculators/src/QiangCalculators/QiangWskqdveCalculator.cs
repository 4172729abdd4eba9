/*
 * A wall calculator for ComponentType.WQQ under "WSKQDVE". It extends the BaseDeductionCalculator
 * deduction with component-level negative volume and weight.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWskqdveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            // The base deduction first, then negative volume, then negative weight, all from the
            // same options.
            base.DedcutCompoent(options, result);
            CalculateComponentNegativeVolumeResult(options);
            CalculateComponentNegativeWeightResult(options);
        }
    }
}
