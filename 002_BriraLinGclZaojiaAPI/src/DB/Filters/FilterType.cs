namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    /// <summary>
    /// 过滤器的类型
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// 树形过滤
        /// </summary>
        TreeFilter,
        /// <summary>
        /// 列表过滤
        /// </summary>
        ListFilter
    }
}
