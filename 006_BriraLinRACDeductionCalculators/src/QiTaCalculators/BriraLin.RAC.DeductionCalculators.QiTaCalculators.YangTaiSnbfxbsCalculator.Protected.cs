/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "SNBFXBS"; the
 * empty class relies entirely on BaseYangTaiDeductionCalculator for its behavior.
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
    /// NonShared creation gives each import its own freshly constructed calculator.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SNBFXBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSnbfxbsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
