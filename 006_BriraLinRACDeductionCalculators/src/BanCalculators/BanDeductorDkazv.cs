/*
 * Registers a window-block calculator under the key "DKAZV" that declares no members, so choosing
 * components and deducting both come entirely from BaseDeductionCalculator. NonShared gives each
 * MEF import its own instance.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "DKAZV"), System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class BanDeductorDkazv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
