/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "SNBFYLBS";
 * having no members, it behaves exactly like BaseYangTaiDeductionCalculator.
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
    /// The NonShared policy gives every import its own instance instead of one reused calculator.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SNBFYLBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSnbfylbsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
