using System.ComponentModel.Composition.Hosting;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.CalculateAll
{
    /// <summary>
    /// The names the calculation's progress shows for component types.
    /// </summary>
    public static class ComponentTypeNames
    {
        /// <summary>
        /// The name of the type's component class in the project's component groups (the type's
        /// own name when it has no class); Unspecified, reported once every instance is done,
        /// names the count of component types calculated.
        /// </summary>
        public static string GetTypeName(this ComponentType componentType, int componentTypesCount)
        {
            if (componentType == ComponentType.Unspecified)
                return string.Format("{0}类构件", componentTypesCount);

            var container = MefContainer.Container;
            var groupManager = container == null ? null : container.GetExportedValueOrDefault<IComponentGroupManager>();
            ComponentClass componentClass;
            if (groupManager != null && groupManager.ComponentClassesByTypes.TryGetValue(componentType, out componentClass) && componentClass != null)
                return componentClass.Name;
            return componentType.ToString();
        }
    }
}
