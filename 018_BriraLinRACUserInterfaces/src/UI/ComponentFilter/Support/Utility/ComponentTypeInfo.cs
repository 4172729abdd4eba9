using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// A component type as the component groups name it.
    /// </summary>
    public class ComponentTypeInfo
    {
        public ComponentTypeInfo(ComponentType id, string name)
        {
            Id = id;
            Name = name;
        }

        public ComponentType Id { get; private set; }

        public string Name { get; private set; }
    }
}
