namespace BriraLin.RAC.Geometry.Core
{
    /// <summary>
    /// These values are numbered explicitly, so changing a number changes the meaning of any value
    /// already stored as that number.
    /// </summary>
    enum ComponentTypeCategory
    {
        /// <summary>
        /// 一般族类
        /// </summary>
        CommonCategory = 0,

        /// <summary>
        /// 门窗族类型
        /// </summary>
        SpecialCategory = 1,

        /// <summary>
        /// 门窗族类型 - 装饰族类型
        /// </summary>
        ZhuangShiCategory = 2,
    }
}
