namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models
{
    /// <summary>
    /// 构造柱手动布置模式
    /// </summary>
    public enum ManualLayoutMode
    {
        /// <summary>
        /// 选边布置.
        /// </summary>
        SelectWallLayout,
        /// <summary>
        /// 直线布置.
        /// </summary>
        FreeLayout,
        /// <summary>
        /// 基于墙洞布置
        /// </summary>
        SelectOnWallLayout,
        /// <summary>
        /// 不设定,用来恢复窗口大小
        /// </summary>
        Null
    }
}
