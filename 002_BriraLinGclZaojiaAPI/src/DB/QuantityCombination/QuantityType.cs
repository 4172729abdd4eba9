namespace BriraLin.GclZaojiaAPI.DB.QuantityCombination
{
    /// <summary>
    /// 工程量组合类型
    /// </summary>
    public enum QuantityType
    {
        /// <summary>
        /// 定额的工程量组合
        /// </summary>
        De,
        /// <summary>
        /// 清单的工程量组合
        /// </summary>
        Qd,
        /// <summary>
        /// 算无量的工程量组合
        /// </summary>
        Swl
    }
}
