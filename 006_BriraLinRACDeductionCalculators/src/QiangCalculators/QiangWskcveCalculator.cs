/*
 * A wall calculator for ComponentType.WQQ under "WSKCVE", built on BaseDeductionCalculator rather
 * than the wall base. It appends component-level negative results to the inherited deduction.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKCVE")]
    public class QiangWskcveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            // The inherited deduction first, then component-level negative volume, then negative
            // weight, all from the same options.
            base.DedcutCompoent(options, result);
            CalculateComponentNegativeVolumeResult(options);
            CalculateComponentNegativeWeightResult(options);
        }
    }
}
