namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Finds the parameter calculator registered for a component type and code.
    /// </summary>
    public interface IParameterCalculatorFactory : IFactoryWithCache<IParameterCalculator>
    {
    }
}
