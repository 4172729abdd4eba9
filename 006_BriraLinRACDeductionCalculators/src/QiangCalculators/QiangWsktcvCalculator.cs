/*
 * A wall calculator for ComponentType.WQQ under "WSKTCV", with a new instance for each import. It
 * uses the inherited deduction targets and appends component-level negative results.
 */
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKTCV")]
    public class QiangWsktcvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            // The inherited deduction runs first; the component negative volume and then negative
            // weight steps follow, reading the same options.
            base.DedcutCompoent(options, result);
            CalculateComponentNegativeVolumeResult(options);
            CalculateComponentNegativeWeightResult(options);
        }
    }
}
