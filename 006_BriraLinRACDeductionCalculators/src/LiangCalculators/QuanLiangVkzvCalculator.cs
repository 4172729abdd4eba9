/*
 * Registers the "VKZV" QuanLiang calculator. Its one override makes every entry in the container's
 * Current list a deduction candidate, leaving the rest to BaseDeductionCalculator.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Options;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangVkzvCalculator :BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // No filter is applied, so every entry in Current is offered for deduction, whatever
            // its model type or name.
            return i.Container.Current;
        }

    }
}
