/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "SWBFXLS"; it
 * inherits all its behavior from BaseYangTaiDeductionCalculator unchanged.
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
    /// NonShared creation means each import gets a new instance, not a shared one.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SWBFXLS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSwbfxlsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
