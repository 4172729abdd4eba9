/*
 * Registers a window-block calculator under the key "VKZV" on BaseDeductionCalculator, with one
 * MEF instance per import. Every parent entity counts as a candidate. The inherited default
 * deduction applies to every instance except those tagged "WD1".
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "VKZV")]
    public class BanDeductorVkzv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // No IsDeductComponent filter is applied, so every parent entity returned by
            // GetParentEntities is used.
            return this.GetParentEntities(i);
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // An ordinal, case-sensitive match is used here, so a null or differently cased tag
            // still gets the default deduction.
            if (i.InstanceTag == "WD1")
            {
                return;
            }
            this.DefultDedcutCompoent(i, o);
        }
    }
}
