using System.Diagnostics;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels
{
    /// <summary>
    /// Tree node that carries a component type and a floor level, so components can be picked by
    /// type and level.
    /// </summary>
    public class ComponentTree : UserInterfaces.Common.CheckableTreeNode
    {
        private Core.DB.Component.Types.ComponentType _componentType;
        public Core.DB.Component.Types.ComponentType ComponentType
        {
            get { return _componentType; }
            set { _componentType = value; NotifyPropertyChanged(() => ComponentType); }
        }

        /// <summary>
        /// The storey (project layer) of the node.
        /// </summary>
        public System.Guid LayerId { get; set; }

        /// <summary>
        /// The component group of a group node.
        /// </summary>
        public Core.DB.Component.ComponentGroup Group { get; set; }

        /// <summary>
        /// The component group of a component leaf.
        /// </summary>
        public Core.DB.Component.Types.ComponentGroupID GroupId { get; set; }

        /// <summary>
        /// Whether the node stands for components of the storey, group and type: a storey node for
        /// its storey's, a group node for its group's on its storey, a component leaf for its type's.
        /// </summary>
        public bool CompareTo(System.Guid layerId, Core.DB.Component.Types.ComponentGroupID groupId, Core.DB.Component.Types.ComponentType componentType)
        {
            var group = Group != null ? Group.GroupId : GroupId;
            return LayerId == layerId
                && (group == default(Core.DB.Component.Types.ComponentGroupID) || group == groupId)
                && (ComponentType == Core.DB.Component.Types.ComponentType.Null || ComponentType == componentType);
        }

        /// <summary>
        /// Whether the node stands for the component: its leaf of the component's type on its storey,
        /// or a node holding such a leaf.
        /// </summary>
        public bool CompareTo(Core.DB.Component.Instances.ModelInstance instance)
        {
            if (instance.Layer == null || LayerId != instance.Layer.Id)
            {
                return false;
            }
            return HasChild
                ? Children.OfType<ComponentTree>().Any(child => child.CompareTo(instance))
                : ComponentType == instance.ComponentType;
        }

        private double _level;
        public double Level
        {
            [DebuggerStepThrough]
            get { return _level; }
            set { _level = value; NotifyPropertyChanged(() => Level); }
        }
    }
}
