namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Finds the revit property adapter registered for a component type and code.
    /// </summary>
    public interface IRevitPropertyAdapterFactory : IFactoryWithCache<IRevitPropertyAdapter>
    {
    }
}
