using System;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models
{
    /// <summary>
    /// 构件状态改变事件参数
    /// </summary>
    public class ElementChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 更新的构件
        /// </summary>
        public IElement ChangedElement { get; set; }

        /// <summary>
        /// 状态是否启用
        /// </summary>
        public bool IsEnable { get; set; }
    }
}
