using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 构件名显示用节点
    /// </summary>
    public class ComponentNameCheckableTreeNode : CheckableTreeNode
    {
        /// <summary>
        /// Component-name filter node; behaviour is inherited from CheckableTreeNode, and the type
        /// only tells name nodes apart.
        /// </summary>
        public ComponentNameCheckableTreeNode()
        {
        }
    }
}
