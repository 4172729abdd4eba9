using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models
{
    /// <summary>
    /// 映射规则材质属性
    /// </summary>
    public class MaterialDataViewModel
    {
        /// <summary>
        /// Read by the property grid to decide whether this row may be removed.
        /// </summary>
        public bool IsEnabled { get; set; }
        /// <summary>
        /// 材质数据来源
        /// </summary>
        public string DataSource { get; set; }
        /// <summary>
        /// 材质描述信息
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 材质分类层级 [-1,3] -1 为默认值，不含有该分类层级
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// Rows of one rule share an ID.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 数据来源类别
        /// </summary>
        public MaterialSourceType SourceType { get; set; }
    }
}
