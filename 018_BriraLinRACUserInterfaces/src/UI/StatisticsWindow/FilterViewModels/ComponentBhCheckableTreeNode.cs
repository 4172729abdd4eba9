using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.MethodBill.Filter;
using BriraLin.RAC.UserInterfaces.Service;
using BriraLin.RAC.UserInterfaces.Core.DB.Filters;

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
