using System;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models
{
    /// <summary>
    /// 构件状态改变事件参数
    /// </summary>
    public class ElementChangedEventArgs : EventArgs
    {
        public ElementChangedEventArgs()
        {
        }

        /// <summary>
        /// The element of the given id, of the given kind of model, changed.
        /// </summary>
        public ElementChangedEventArgs(IElementId elementId, RevitModelType modelType, bool isEnable)
        {
            ChangedElementId = elementId;
            ModelType = modelType;
            IsEnable = isEnable;
        }

        /// <summary>
        /// The id of the changed element.
        /// </summary>
        public IElementId ChangedElementId { get; set; }

        /// <summary>
        /// The kind of model the element belongs to.
        /// </summary>
        public RevitModelType ModelType { get; set; }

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
