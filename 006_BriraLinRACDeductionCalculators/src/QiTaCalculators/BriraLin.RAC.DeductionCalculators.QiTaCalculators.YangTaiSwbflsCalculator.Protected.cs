/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "SWBFLS"; all its
 * behavior comes from BaseYangTaiDeductionCalculator.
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
    /// NonShared means the container constructs a new instance on each import, so no single
    /// calculator is reused across importers.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SWBFLS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSwbflsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
