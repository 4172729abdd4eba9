using System;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models
{
    /// <summary>
    /// 工法构件方案模型实体类
    /// </summary>
    public class MethodItemModel
    {
        /// <summary>
        /// 对应的工法构件对象
        /// </summary>
        public MethodItemBase MethodItem { get; set; }

        /// <summary>
        /// 构件的Guid
        /// </summary>
        public Guid InstanceGuid { get; set; }

        /// <summary>
        /// 构件的ID
        /// </summary>
        public int ElementId { get; set; }

        /// <summary>
        /// 所属图层名称
        /// </summary>
        public string LayerName { get; set; }

        /// <summary>
        /// 构件名称
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// 构件编号
        /// </summary>
        public string ComponentNumber { get; set; }

        /// <summary>
        /// 区域位置
        /// </summary>
        public string LocationInfo { get; set; }

        /// <summary>
        /// 是否已使用中
        /// </summary>
        public bool IsInUse { get; set; }
    }
}
