namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Finds the table calculator registered for a component type and code.
    /// </summary>
    public interface ITableCalculatorFactory : IFactoryWithCache<ITableCalculator>
    {
    }
}
