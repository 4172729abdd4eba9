/*
 * Registers a window-block calculator under the key "VKZJLV" on BaseDeductionCalculator, built
 * fresh for each MEF import. It narrows deduction candidates to parent entities accepted by
 * IsDeductComponent. The actual deduction comes from the base class.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "VKZJLV"), System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class BanDeductorVkzjlv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The filter yields a new list of qualifying parents, and that list is empty, never
            // null, when none match.
            return this.GetParentEntities(i).Where(this.IsDeductComponent).ToList();
        }
    }
}
