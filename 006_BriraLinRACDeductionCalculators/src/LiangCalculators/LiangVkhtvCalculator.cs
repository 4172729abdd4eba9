/*
 * Registers key "VKHTV" for IFCWINDOW components with no overrides, so component choice and
 * deduction follow BaseDeductionCalculator as it stands.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.IFCWINDOW, "VKHTV")]
    public class LiangVkhtvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
