using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 模型检查发现的一条不规范信息（模型检查窗口读取的成员）
    /// </summary>
    public class IrregularInformation
    {
        /// <summary>
        /// 不规范的构件实例
        /// </summary>
        public ModelInstance ModelInstance { get; set; }

        /// <summary>
        /// 被检查的构件；与消息一起判断两条检查结果是否重复
        /// </summary>
        public ModelInstance CheckedComponent { get; set; }

        /// <summary>
        /// 与被检查构件有错误关系的其他构件（例如与它重叠的构件）
        /// </summary>
        public IList<ModelInstance> OtherComponents { get; set; }

        /// <summary>
        /// 构件类型名称
        /// </summary>
        public string ComponentTypeName { get; set; }

        /// <summary>
        /// 构件实例的参数说明
        /// </summary>
        public string ComponentInstanceParam { get; set; }

        /// <summary>
        /// 检查消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 通用检查的结果：找到的各处重叠（GetModelCheckResult 填写）
        /// </summary>
        public IList<Information> InformationList { get; set; }

        /// <summary>
        /// 报告的最多条数
        /// </summary>
        public int MaxCount { get; set; }

        /// <summary>
        /// 所检查的文档（标题）
        /// </summary>
        public string CheckDocument { get; set; }
    }
}
