/*
 * A wall calculator exported for ComponentType.WQQ under "WSKCLV", with a new instance for each
 * import. It adds member-level negative results after the BaseQiangCalculator deduction.
 */
using System.Linq.Expressions;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKCLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWskclvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            // The inherited deduction comes first; then the member negative volume step and the
            // negative weight step run, in that order.
            base.DedcutCompoent(options, result);
            CalculateMemberNegativeVolumeResult(options);
            CalculateMemberNegativeWeightResult(options);
        }
    }
}
