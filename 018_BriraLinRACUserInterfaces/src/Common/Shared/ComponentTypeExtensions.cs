using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Component types as the screens show and offer them: by their component classes (构件类别).
    /// </summary>
    public static class ComponentTypeExtensions
    {
        /// <summary>
        /// The name of the type's component class; its number where no class has it.
        /// </summary>
        public static string GetDescription(this ComponentType type)
        {
            var container = MefContainer.Container;
            var componentClass = container == null ? null : container.GetExportedValue<IComponentGroupManager>().GetComponent(type);
            return componentClass == null ? ((int)type).ToString() : componentClass.Name;
        }

        /// <summary>
        /// The types of the component classes, in group order (with onlyEnabled, the enabled classes').
        /// </summary>
        public static IEnumerable<ComponentType> GetSelectableComponentTypes(this IComponentGroupManager manager, bool onlyEnabled)
        {
            return manager.ComponentClasses.OrderBy(g => g.Key).SelectMany(g => g.Value)
                .Where(c => !onlyEnabled || c.Enable).Select(c => c.TypeId).Distinct();
        }
    }
}
