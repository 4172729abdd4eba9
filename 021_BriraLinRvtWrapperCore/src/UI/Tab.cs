namespace BriraLin.RvtWrapper.Core.UI
{
    /// <summary>
    /// Revit选项卡
    /// </summary>
    public enum Tab
    {
        /// <summary>
        /// 附加功能选项卡
        /// </summary>
        AddIns,
        /// <summary>
        /// 分析选项卡
        /// </summary>
        Analyze
    }
}
