namespace BriraLin.GclZaojiaAPI.DB
{
    /// <summary>
    /// 做法工料模式
    /// </summary>
    public enum ZuofaMode
    {
        /// <summary>
        /// 无
        /// </summary>
        Null=0,
        /// <summary>
        /// 算无量
        /// </summary>
        Swl,
        /// <summary>
        /// 清单定额
        /// </summary>
        QdDe,
    }
}
