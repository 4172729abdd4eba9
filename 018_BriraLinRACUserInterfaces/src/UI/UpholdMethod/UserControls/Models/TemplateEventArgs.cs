/*
 * Event data for a template change, generic over the node type so handlers get the concrete
 * ComponentTreeNodeBase subtype without a cast; node, mode and library flag are fixed at
 * construction.
 */
using System;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models
{
    /// <summary>
    /// 清单计算模板事件参数
    /// </summary>
    public class TemplateEventArgs<TComponent> : EventArgs
       where TComponent : ComponentTreeNodeBase
    {
        
        // 构件属性
        public TComponent SelectedNode { get; private set; }

        // 当前模式
        public MethodMode MethodMode { get; private set; }

        // 是否是缺省库
        public bool IsDeLib { get; private set; }

        /// <summary>
        /// Values are stored as given, with no null check.
        /// </summary>
        public TemplateEventArgs(TComponent node, MethodMode mode, bool isDeLib)
        {
            this.SelectedNode = node;
            this.MethodMode = mode;
            this.IsDeLib = isDeLib;
        }
    }
}
