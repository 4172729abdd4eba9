using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 构件分类显示用节点
    /// </summary>
    public class ComponentBhCheckableTreeNode : CheckableTreeNode
    {
        /// <summary>
        /// Component-category filter node; behaviour is inherited from CheckableTreeNode, and the
        /// type only tells category nodes apart.
        /// </summary>
        public ComponentBhCheckableTreeNode()
        {
        }
    }
}
