using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// 表示属性可编辑；同时为激活选择器中的按构件类型划分指标
    /// </summary>
    public enum WhoDecideFlag
    {
        /// <summary>
        /// Not flags: Analysis is 3, the same bits as Profession | Translate, so these values must
        /// be compared for equality.
        /// </summary>
        Profession = 0x0001,//专业定义
        Translate = 0x0002,//转化方案
        Analysis = 0x0003//计算规则
    }
}
