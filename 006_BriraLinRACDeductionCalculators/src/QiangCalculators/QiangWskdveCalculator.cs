/*
 * A wall calculator for ComponentType.WQQ under "WSKDVE", with one instance per import. It adds
 * component-level negative volume and weight after the BaseDeductionCalculator deduction.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWskdveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            // The base deduction comes first, then the component negative volume step, then the
            // negative weight step.
            base.DedcutCompoent(options, result);
            CalculateComponentNegativeVolumeResult(options);
            CalculateComponentNegativeWeightResult(options);
        }
    }
}
