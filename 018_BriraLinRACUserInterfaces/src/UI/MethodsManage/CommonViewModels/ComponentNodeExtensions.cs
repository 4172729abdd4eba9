using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// The component nodes of a project model.
    /// </summary>
    public static class ComponentNodeExtensions
    {
        /// <summary>
        /// The node of the type's component class, with the other classes of its group as children;
        /// null when the project's component groups have no such class.
        /// </summary>
        public static ComponentNode GetComponentNodeById(this IRevitModel model, ComponentType type)
        {
            var groupManager = IoC.Resolve<IComponentGroupManager>();
            var component = groupManager.GetComponent(type);
            if (component == null)
                return null;
            var node = new ComponentNode { Id = component.TypeId, Name = component.Name, IsCommonComponent = component.Enable };
            IList<Core.DB.Component.ComponentClass> classes;
            if (groupManager.ComponentClasses.TryGetValue(component.GroupId, out classes))
                node.Children = classes.Where(c => c.TypeId != component.TypeId)
                                       .Select(c => new ComponentNode { Id = c.TypeId, Name = c.Name, IsCommonComponent = c.Enable })
                                       .ToList();
            return node;
        }

        /// <summary>
        /// Whether the model holds components of the type.
        /// </summary>
        public static bool CheckExistsStrucComponet(this IRevitModel model, ComponentType type)
        {
            return model.ModelComponentManager != null && model.ModelComponentManager.GetComponentInstances(type).Count > 0;
        }

        /// <summary>
        /// Copies of the nodes and all their descendants.
        /// </summary>
        public static List<ComponentNode> DeepClone(this List<ComponentNode> nodes)
        {
            return nodes.Select(n => new ComponentNode { Id = n.Id, Name = n.Name, IsCommonComponent = n.IsCommonComponent, Children = n.Children.DeepClone() }).ToList();
        }
    }
}
