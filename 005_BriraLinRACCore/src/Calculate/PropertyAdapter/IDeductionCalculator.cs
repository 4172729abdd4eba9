/*
 * Finds which instances are deducted under the given options and applies a deduction to an
 * intermediate result.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public interface IDeductionCalculator
    {
        IList<ModelInstance> GetDeductComponents(CalculatorOptions args);

        void DedcutCompoent(CalculatorOptions args, InterResult interResult);
    }
}
