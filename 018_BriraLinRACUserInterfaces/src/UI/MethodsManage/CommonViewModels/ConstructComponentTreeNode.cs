/*
 * Builds a tree node for a component: the node takes the component's name and gets one child per
 * construct type the component group manager returns for the component's id.
 */
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// A component's node listing its construct types (做法类型) below it.
    /// </summary>
    public class ConstructComponentTreeNode : SelectableTreeNode
    {
        public ConstructComponentTreeNode(ComponentNode component)
        {
            // A null component leaves the node with no name and no children; the child nodes are
            // made this way, and their names are set afterwards.
            if (component == null)
                return;
            DisplayName = component.Name;
            // A null result from the manager counts as no construct types, so the node just gets
            // no children.
            foreach (var constructType in IoC.Resolve<IComponentGroupManager>().GetConstructTypes(component.Id) ?? new System.Collections.Generic.List<Core.DB.Component.ConstructType>())
                Children.Add(new ConstructComponentTreeNode(null) { DisplayName = constructType.Name });
        }

        public string DisplayName { get; set; }
    }
}
