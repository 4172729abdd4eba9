namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models
{
    /// <summary>
    /// 布置模式
    /// </summary>
    public enum LayoutMode
    {
        /// <summary>
        /// 手动布置
        /// </summary>
        ManualLayout,
        /// <summary>
        /// 自动布置
        /// </summary>
        AutoLayout,
        /// <summary>
        /// 不设定,用来恢复窗口大小
        /// </summary>
        Null,
        /// <summary>
        /// 手动设置 (the layout screen's name of the manual layout)
        /// </summary>
        ManualSetting = ManualLayout,
        /// <summary>
        /// 根据开洞布置 (the layout screen's name of the automatic layout by openings)
        /// </summary>
        LayoutByOpening = AutoLayout
    }
}
