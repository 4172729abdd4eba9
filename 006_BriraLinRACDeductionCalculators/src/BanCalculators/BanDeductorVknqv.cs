/*
 * Registers a window-block calculator under the key "VKNQV" on BaseDeductionCalculator, with a
 * fresh MEF instance per import. Only parent entities that pass IsDeductComponent are offered for
 * deduction. The deduction logic is inherited unchanged.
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
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "VKNQV")]
    public partial class BanDeductorVknqv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Materialising with ToList returns a new list, which is empty when no parent passes
            // the filter.
            return this.GetParentEntities(i).Where(this.IsDeductComponent).ToList();
        }
    }
}
