namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Finds the initialization calculator registered for a component type and code.
    /// </summary>
    public interface IInitializationCalculatorFactory : IFactoryWithCache<IInitializationCalculator>
    {
    }
}
