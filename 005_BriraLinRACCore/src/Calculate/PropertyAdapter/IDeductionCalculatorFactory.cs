namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Finds the deduction calculator registered for a component type and code.
    /// </summary>
    public interface IDeductionCalculatorFactory : IFactoryWithCache<IDeductionCalculator>
    {
    }
}
