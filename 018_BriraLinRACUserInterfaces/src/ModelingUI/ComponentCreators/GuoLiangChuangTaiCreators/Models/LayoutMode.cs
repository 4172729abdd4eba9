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
        Null
    }
}
