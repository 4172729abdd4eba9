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
        Analysis = 0x0003,//计算规则

        INITIALIZED = 0x0004,//计算前的初始值
        PROCESS_FAILED = 0x0005,//计算失败
        INTERSECTION_RESULT = 0x0006,//相交分析的结果
        AECHED = 0x0007,//抵扣规则施加后的值
        UserDefine = 0x0008,//用户自定义
        CustomDefine = 0x0009,//用户自定义参数乘数
        OnlyReadFromGbxmb = 0x000A,//从国标项目表读取
        OnlyReadFromJcsjkFirst = 0x000B,//优先从基础数据库读取

        // Other spellings callers use for the same deciders.
        Revit = Translate,
        PropertyInterface = Profession,
        User = UserDefine,
        // Decided by the calculation rules rather than by the user.
        Middleware = Analysis,
    }
}
