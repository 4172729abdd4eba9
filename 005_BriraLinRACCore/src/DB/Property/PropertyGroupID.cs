using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// 工程量计算规则/工程量汇总(明细)是用到
    /// </summary>
    public enum PropertyGroupID
    {
        /// <summary>
        /// Members after Group_Null count up from 1, so reordering them changes stored values.
        /// </summary>
        Group_Null = 0,
        Group_Physics, // 物理属性
        Group_Geometry, // 几何属性,
        Group_Construction, // 构造属性
        Group_Calculation, // 计算属性
        Group_Schedule, // 进度属性
        Group_Other, // 其他属性
        Group_Steel, // 钢筋属性
        // The basic (geometry) properties of a decoration define.
        FundamentalData = Group_Geometry
    }
}
