/*
 * Registers a deduction calculator for component type MNQFK under key "MNQFKLTV", with a new
 * instance for each import. It has no members and inherits everything from BaseDeductionCalculator
 * rather than BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
