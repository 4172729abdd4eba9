/*
 * Registers a window-block calculator under the key "DKLOVE" on BaseDeductionCalculator. It widens
 * component selection to every parent entity, and the deduction itself stays inherited. MEF builds
 * a new instance per import.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "DKLOVE")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class BanDeductorDklove : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // All parents are returned unfiltered, so IsDeductComponent plays no part in selection
            // for this calculator.
            return this.GetParentEntities(i);
        }
    }
}
