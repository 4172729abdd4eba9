/*
 * Registers a window-block calculator under the key "DKWQV" on BaseDeductionCalculator, with a
 * fresh MEF instance per import. Only parent entities accepted by IsDeductComponent become
 * deduction candidates. How they are deducted is inherited unchanged.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "DKWQV"), System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class BanDeductorDkwqv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The result is a newly built list of the qualifying parents, and it is empty rather
            // than null when none pass.
            return this.GetParentEntities(i).Where(this.IsDeductComponent).ToList();
        }
    }
}
