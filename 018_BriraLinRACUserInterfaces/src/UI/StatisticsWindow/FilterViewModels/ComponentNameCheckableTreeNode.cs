using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.MethodBill.Filter;
using BriraLin.RAC.UserInterfaces.Service;
using BriraLin.RAC.UserInterfaces.Core.DB.Filters;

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
