/*
 * Registers a deduction calculator for component type MNQFK under key "MNQFKBV", with a new
 * instance for each import. It declares no members, so all its behaviour comes from
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
