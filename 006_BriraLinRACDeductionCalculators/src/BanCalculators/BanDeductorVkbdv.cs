/*
 * Registers a window-block calculator under the key "VKBDV" on BaseDeductionCalculator, and MEF
 * builds a new instance per import. Component selection is fully inherited. The only change is
 * that instances tagged "WD1" receive no deduction.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "VKBDV")]
    public class BanDeductorVkbdv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The method returns early, so an instance tagged "WD1" leaves the result untouched,
            // while other tags, including null, are deducted normally.
            if (i.InstanceTag == "WD1")
            {
                return;
            }
            this.DefultDedcutCompoent(i, o);
        }
    }
}
