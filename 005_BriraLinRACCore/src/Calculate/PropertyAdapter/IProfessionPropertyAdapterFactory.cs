namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Finds the profession property adapter registered for a component type and code.
    /// </summary>
    public interface IProfessionPropertyAdapterFactory : IFactoryWithCache<IProfessionPropertyAdapter>
    {
    }
}
