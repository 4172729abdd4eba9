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
    }
}
