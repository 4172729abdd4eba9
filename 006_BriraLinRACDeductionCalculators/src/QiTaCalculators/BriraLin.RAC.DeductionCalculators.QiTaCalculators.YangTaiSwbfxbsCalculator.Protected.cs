/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "SWBFXBS"; the
 * empty body leaves every calculation to BaseYangTaiDeductionCalculator.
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
    /// Under NonShared, each import receives a separately constructed calculator.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SWBFXBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSwbfxbsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
