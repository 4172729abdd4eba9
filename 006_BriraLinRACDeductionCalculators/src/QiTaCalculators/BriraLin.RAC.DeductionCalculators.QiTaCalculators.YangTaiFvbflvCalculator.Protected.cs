/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "FVBFLV"; its
 * empty body means all behavior is inherited from BaseYangTaiDeductionCalculator.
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
    /// With the NonShared policy the container creates a new instance for each import, so each
    /// importer gets its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "FVBFLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFvbflvCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
