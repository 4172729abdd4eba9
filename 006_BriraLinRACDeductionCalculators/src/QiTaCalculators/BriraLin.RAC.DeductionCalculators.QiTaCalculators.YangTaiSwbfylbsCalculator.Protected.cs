/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "SWBFYLBS"; with
 * no members of its own, BaseYangTaiDeductionCalculator does all the work.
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
    /// The NonShared policy makes the container build a fresh calculator for every import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SWBFYLBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSwbfylbsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
