#region using

using System;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models
{
    /// <summary>
    ///     清单算量转化特征值事件参数
    /// </summary>
    public class QdFeatureEventArgs : EventArgs
    {
        /// <summary>
        ///     当前节点
        /// </summary>
        public ComponentTreeNodeBase SelectedNode { get; set; }

        /// <summary>
        ///     当前选中的计算项目
        /// </summary>
        public MethodItemBaseViewModel SelectedMethodItem { get; set; }
    }
}
