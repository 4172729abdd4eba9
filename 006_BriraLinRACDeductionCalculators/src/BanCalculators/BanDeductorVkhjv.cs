/*
 * Registers a window-block calculator under the key "VKHJV" that declares no members, so component
 * selection and deduction come entirely from BaseDeductionCalculator. NonShared gives every MEF
 * import its own instance.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "VKHJV")]
    public class BanDeductorVkhjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
