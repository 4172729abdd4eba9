/*
 * Registers a window-block calculator under the key "DKNQV" on BaseDeductionCalculator, and MEF
 * creates one instance per import. It restricts deduction candidates to parent entities that pass
 * IsDeductComponent. The deduction step itself is left to the base class.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "DKNQV")]
    public partial class BanDeductorDknqv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Filtering then ToList yields a new list, which is empty when no parent entity
            // qualifies.
            return this.GetParentEntities(i).Where(this.IsDeductComponent).ToList();
        }
    }
}
