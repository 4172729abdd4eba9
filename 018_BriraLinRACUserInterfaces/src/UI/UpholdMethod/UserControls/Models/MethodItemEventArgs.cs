/*
 * Event data that carries the selected template and component node when a calculation item
 * changes. Both values are set once in the constructor, and private setters keep them read-only to
 * handlers.
 */
using System;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models
{
    /// <summary>
    /// 计算项目修改通知事件传递参数
    /// </summary>
    public class MethodItemEventArgs : EventArgs
    {
        /// <summary>
        /// 计算项目传递模型
        /// </summary>
        public TemplateBaseViewModel SelectedTemplate { get; private set; }

        /// <summary>
        /// 当前构件节点
        /// </summary>
        public ComponentTreeNodeBase SelectedNode { get; private set; }

        /// <summary>
        /// Neither argument is checked, so handlers may receive null for either one.
        /// </summary>
        public MethodItemEventArgs(TemplateBaseViewModel template, ComponentTreeNodeBase node)
        {
            this.SelectedTemplate = template;
            this.SelectedNode = node;
        }
    }
}
