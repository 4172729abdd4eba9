using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.Core.Core.ComponentManager
{
    /// <summary>
    /// The layers of a project's components: its structure settings.
    /// </summary>
    public enum ComponentLayer
    {
        ProjectStructureSetting
    }

    public static class ComponentGroupManagerExtensions
    {
        /// <summary>
        /// Reads again the component groups kept for a model (by its id as text). This product keeps the
        /// groups with the software data, one set for every model, read when the software data loads; a model
        /// keeps none of its own, so the groups stay as the manager holds them.
        /// </summary>
        public static void Deserialize(this IComponentGroupManager manager, string modelIdentify)
        {
        }

        /// <summary>
        /// All component groups.
        /// </summary>
        public static IList<ComponentGroup> GetComponentGroups(this IComponentGroupManager manager)
        {
            return manager.Groups.Values.ToList();
        }

        /// <summary>
        /// The project's components of type T at this layer: the structure settings it holds.
        /// </summary>
        public static IList<T> GetComponents<T>(this IComponentGroupManager manager, BriraLin.RAC.Core.Core.RevitModel.IRevitModel model, ComponentLayer layer)
        {
            var settings = model.ProjStructureSetMgr;
            return settings.ProjectTclSettings.Cast<object>().Concat(settings.ProjectQtclSettings).Concat(settings.ProjectKzdjSettings)
                .Concat(settings.ProjectJdffSettings).Concat(settings.ProjectJglxSettings).OfType<T>().ToList();
        }

        /// <summary>
        /// The component groups holding a class of this component type.
        /// </summary>
        public static IList<ComponentGroup> GetComponentGroups(this IComponentGroupManager manager, BriraLin.RAC.Core.DB.Component.Types.ComponentType type)
        {
            return manager.Groups.Values.Where(g => g.Components != null && g.Components.Any(c => c.TypeId == type)).ToList();
        }
    }
}
