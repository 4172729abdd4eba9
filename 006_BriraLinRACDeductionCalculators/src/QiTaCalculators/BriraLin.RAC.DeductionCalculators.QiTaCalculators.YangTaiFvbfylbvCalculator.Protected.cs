/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "FVBFYLBV"; its
 * behavior is entirely inherited from BaseYangTaiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;


namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// Under the NonShared policy the container constructs a separate instance for every import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "FVBFYLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFvbfylbvCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
