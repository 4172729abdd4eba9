using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// The names the method management's component tree shows for component types.
    /// </summary>
    public static class BriraLinComponentTypeUtil
    {
        /// <summary>
        /// The Chinese name of the type: the name of its component class in the project's component groups (the
        /// type's own name when it has no class).
        /// </summary>
        public static string GetComponentTypeCN(ComponentType componentType)
        {
            var container = MefContainer.Container;
            var groupManager = container == null ? null : container.GetExportedValueOrDefault<IComponentGroupManager>();
            ComponentClass componentClass;
            if (groupManager != null && groupManager.ComponentClassesByTypes.TryGetValue(componentType, out componentClass) && componentClass != null)
                return componentClass.Name;
            return componentType.ToString();
        }
    }
}
