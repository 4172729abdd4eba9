using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.V3.UserInterfaces.ModelingUI.Common.Helpers
{
    /// <summary>
    /// The component groups (构件分组) of the group manager, as the category dialog edits them.
    /// </summary>
    public static class ComponentGroupManagerExtensions
    {
        /// <summary>
        /// The edited group takes the place of the group of its id.
        /// </summary>
        public static void EditComponentGroup(this IComponentGroupManager manager, ComponentGroup group)
        {
            manager.Groups[group.ComponentGroupID] = group;
        }
    }
}
