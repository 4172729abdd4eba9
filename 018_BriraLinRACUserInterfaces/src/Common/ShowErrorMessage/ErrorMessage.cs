using BriraLin.RAC.Common;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage
{
    /// <summary>
    /// One row of the error list: the checked element, the elements it conflicts with, and the
    /// classification used to group and describe the error.
    /// </summary>
    public class ErrorMessage
    {
        /// <summary>
        /// 检查元素
        /// </summary>
        public IElement Element { get; set; }

        /// <summary>
        /// 有错误关系的关联图元
        /// </summary>
        public IList<IElement> RelationElements { get; set; }

        /// <summary>
        /// 元素构件编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 元素名称
        /// </summary>
        public string ElementName { get; set; }

        /// <summary>
        /// 元素Category
        /// </summary>
        public string ElementCategory { get; set; }

        /// <summary>
        /// 楼层
        /// </summary>
        public BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer Level { get; set; }

        /// <summary>
        /// 小错误类型ID
        /// </summary>
        public string ErrorLittleType { get; set; }

        /// <summary>
        /// 大错误类型名称
        /// </summary>
        public string ErrorBigType { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrorDescription { get; set; }
    }
}
