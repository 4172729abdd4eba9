using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// A component class of the project's component groups, with the other classes of its group as
    /// children.
    /// </summary>
    public class ComponentNode
    {
        public ComponentType Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Whether the class is in common use (enabled in the project's component groups).
        /// </summary>
        public bool IsCommonComponent { get; set; }

        public List<ComponentNode> Children { get; set; } = new List<ComponentNode>();

        /// <summary>
        /// A copy of the node sharing its children.
        /// </summary>
        public ComponentNode Clone()
        {
            return new ComponentNode { Id = Id, Name = Name, IsCommonComponent = IsCommonComponent, Children = Children.ToList() };
        }
    }
}
