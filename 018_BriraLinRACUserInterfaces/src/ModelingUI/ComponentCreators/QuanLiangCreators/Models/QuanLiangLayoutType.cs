
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models
{
    /// <summary>
    /// Normal (0) covers the usual ring beams and plinths, so it is the default.
    /// </summary>
    public enum QuanLiangLayoutType
    {
        /// <summary>
        /// 软质/硬质圈梁 和 勒脚
        /// </summary>
        Normal,
        /// <summary>
        /// 软质过洞
        /// </summary>
        OverOpening
    }
}
