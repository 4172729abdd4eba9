/*
 * Registers a window-block calculator under the key "VAYQVH" on BaseBanDeductionCalculator, with
 * one MEF instance per import. Every parent entity is taken as a candidate without filtering. The
 * inherited default deduction runs for every instance except those tagged "WD1".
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "VAYQVH"), System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class BanDeductorVayqvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The parent list is handed back unfiltered, exactly as GetParentEntities produced it.
            return this.GetParentEntities(i);
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // This is an exact, case-sensitive comparison, so a null or differently cased tag
            // proceeds to the default deduction.
            if (i.InstanceTag == "WD1")
            {
                return;
            }
            this.DefultDedcutCompoent(i, o);
        }
    }
}
