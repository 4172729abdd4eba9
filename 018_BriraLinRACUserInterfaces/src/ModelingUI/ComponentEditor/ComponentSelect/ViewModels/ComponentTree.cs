using System.Diagnostics;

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

        private double _level;
        public double Level
        {
            [DebuggerStepThrough]
            get { return _level; }
            set { _level = value; NotifyPropertyChanged(() => Level); }
        }
    }
}
