using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels
{
    /// <summary>
    /// The component tree the level window offers: the project's component groups, each with its
    /// enabled component classes.
    /// </summary>
    public static class ComponentGroupTreeExtensions
    {
        /// <summary>
        /// A root "全部构件" over one node per component group and one leaf per component class
        /// (its component type), all ticked.
        /// </summary>
        public static ComponentTree GetCurrentSubRootComponentGroup(this IComponentGroupManager manager)
        {
            var root = new ComponentTree { Name = "全部构件" };
            foreach (var group in manager.GetComponentGroups())
            {
                var groupNode = new ComponentTree { Name = group.GroupName };
                foreach (var componentClass in manager.ComponentClasses.TryGetValue(group.GroupId, out var classes) ? classes.Where(c => c.Enable) : Enumerable.Empty<Core.DB.Component.ComponentClass>())
                {
                    groupNode.Children.Add(new ComponentTree { Name = componentClass.Name, ComponentType = componentClass.TypeId });
                }
                if (groupNode.Children.Count > 0)
                {
                    root.Children.Add(groupNode);
                }
            }
            root.IsChecked = true;
            return root;
        }
    }
}
