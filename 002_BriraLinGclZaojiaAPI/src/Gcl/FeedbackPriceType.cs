namespace BriraLin.GclZaojiaAPI.Gcl
{
    /// <summary>
    /// 当前集成单价的类别
    /// </summary>
    public enum FeedbackPriceType
    {
        /// <summary>
        /// 综合单价,每个单位清单项的有的
        /// </summary>
        UnitPrice = 1,
        /// <summary>
        /// 合价，针对某个工程量组合的某个做法
        /// </summary>
        TotalPrice
    }
}
