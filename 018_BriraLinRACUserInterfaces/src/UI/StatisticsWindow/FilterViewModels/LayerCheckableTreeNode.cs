using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 楼层显示用节点
    /// </summary>
    public class LayerCheckableTreeNode : CheckableTreeNode
    {
        /// <summary>
        /// Floor filter node; all behaviour comes from CheckableTreeNode, and the type only tells
        /// floor nodes apart.
        /// </summary>
        public LayerCheckableTreeNode()
        {
        }
    }
}
