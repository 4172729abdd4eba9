/*
 * A wall calculator for ComponentType.WQQ under "WSKMCVE", created fresh for each import. After
 * the inherited deduction it adds component-level negative volume and weight results.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKMCVE")]
    public class QiangWskmcveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            // The inherited deduction runs before the component negative volume step, and the
            // negative weight step runs last.
            base.DedcutCompoent(options, result);
            CalculateComponentNegativeVolumeResult(options);
            CalculateComponentNegativeWeightResult(options);
        }
    }
}
