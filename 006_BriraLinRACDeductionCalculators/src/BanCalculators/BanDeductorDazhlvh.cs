/*
 * Registers a window-block deduction calculator under the key "DAZHLVH", built from
 * BaseBanDeductionCalculator with a fresh MEF instance per import. Every parent entity is a
 * deduction candidate, with no filter applied. The default deduction runs for each instance except
 * those tagged "WD1".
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "DAZHLVH"), System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class BanDeductorDazhlvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // No IsDeductComponent filter is applied here, so the list from GetParentEntities is
            // returned as it stands.
            return this.GetParentEntities(i);
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // A null or differently cased tag does not match, so the default deduction still runs.
            if (i.InstanceTag == "WD1")
            {
                return;
            }
            this.DefultDedcutCompoent(i, o);
        }
    }
}
