using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// A component tree node whose component can be checked: the model's root or a component class
    /// with its group's classes below.
    /// </summary>
    public class CheckableComponentTreeNode : SelectableTreeNode
    {
        public CheckableComponentTreeNode(int categoryId, ComponentType type)
        {
            CategoryId = categoryId;
            ComponentType = type;
        }

        /// <summary>
        /// A node for the component (none when null) with a child node per child component.
        /// </summary>
        public CheckableComponentTreeNode(ComponentNode component)
        {
            if (component == null)
                return;
            ComponentType = component.Id;
            DisplayName = component.Name;
            foreach (var child in component.Children)
                Children.Add(new CheckableComponentTreeNode(child));
        }

        public int CategoryId { get; private set; }

        public ComponentType ComponentType { get; private set; }

        public string DisplayName { get; set; }

        public bool IsChecked { get; set; }
    }
}
