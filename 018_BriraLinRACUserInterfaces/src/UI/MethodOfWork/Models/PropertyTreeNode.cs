using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Models
{
    /// <summary>
    /// A node in the property tree: the component type, the property name and its property type.
    /// </summary>
    public class PropertyTreeNode : SelectableTreeNode
    {
        private ComponentType type_Id;
        public ComponentType TypeId
        {
            get { return this.type_Id; }
            set { this.type_Id = value; }
        }

        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string propType;
        public string PropType
        {
            get { return this.propType; }
            set { this.propType = value; }
        }

        /// <summary>
        /// The node's caption: a component group's or component class's name.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The component class of a class node; null for a group node.
        /// </summary>
        public BriraLin.RAC.Core.DB.Component.ComponentClass DefindData { get; set; }

        /// <summary>
        /// The component group the node is (or is in).
        /// </summary>
        public BriraLin.RAC.Core.DB.Component.ComponentGroup GroupData { get; set; }

        /// <summary>
        /// One node per group, with a child per component class of the group the define combines.
        /// </summary>
        public static System.Collections.Generic.List<PropertyTreeNode> CreatePropertyItems(
            System.Collections.Generic.IList<BriraLin.RAC.Core.DB.Component.ComponentGroup> groups,
            BriraLin.RAC.Core.DB.Component.Defines.ComponentDefine define)
        {
            var nodes = new System.Collections.Generic.List<PropertyTreeNode>();
            foreach (var group in groups)
            {
                var node = new PropertyTreeNode { Text = group.GroupName, Name = group.GroupName, GroupData = group };
                foreach (var component in group.Components ?? new System.Collections.Generic.List<BriraLin.RAC.Core.DB.Component.ComponentClass>())
                {
                    if (!System.Linq.Enumerable.Any(define.QuantitiesCombinationItems, item => item.ComponentName == component.Name && item.ParentDefineName == group.GroupName))
                        continue;
                    node.Children.Add(new PropertyTreeNode { Text = component.Name, Name = component.Name, TypeId = component.TypeId, DefindData = component, GroupData = group });
                }
                nodes.Add(node);
            }
            return nodes;
        }
    }
}
