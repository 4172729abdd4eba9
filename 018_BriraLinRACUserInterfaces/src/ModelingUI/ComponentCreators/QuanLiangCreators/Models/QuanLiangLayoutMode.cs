namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models
{
    /// <summary>
    /// Null is 2, so the default value 0 is Manual.
    /// </summary>
    public enum QuanLiangLayoutMode
    {
        Manual,
        AutoLayout,
        /// <summary>
        /// 不设定,用来恢复窗口大小
        /// </summary>
        Null,
        /// <summary>
        /// The ring beams laid out for good.
        /// </summary>
        Formal,
        /// <summary>
        /// The ring beams laid out to preview.
        /// </summary>
        Rough
    }
}
