/*
 * Produces an intermediate result from the calculator options alone.
 */
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public interface IInitializationCalculator
    {
        InterResult Calculate(CalculatorOptions args);
    }
}
