/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "FVBFXBV"; with
 * an empty body, all its behavior comes from BaseYangTaiDeductionCalculator.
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
    /// NonShared means a fresh instance is built for every import, not one shared instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "FVBFXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFvbfxbvCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
