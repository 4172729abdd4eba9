using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 构件名显示用节点
    /// </summary>
    public class ComponentNameCheckableTreeNode : CheckableTreeNode
    {
        /// <summary>
        /// Component-name filter node (the type nodes under a category); it adds whether it may be
        /// ticked to CheckableTreeNode.
        /// </summary>
        public ComponentNameCheckableTreeNode()
        {
        }

        private bool isActive = true;
        /// <summary>The node may be ticked.</summary>
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; NotifyPropertyChanged(() => IsActive); }
        }
    }
}
