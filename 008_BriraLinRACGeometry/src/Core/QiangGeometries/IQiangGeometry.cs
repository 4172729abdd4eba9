using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.Geometry.Core.QiangGeometries
{
    /// <summary>
    /// 墙构件几何信息
    /// </summary>
    public interface IQiangGeometry : ILineComponentGeometry, IBaseGeometry
    {
        /// <summary>
        /// 墙体高度
        /// </summary>
        double Hd { get; }

        /// <summary>
        /// 指向墙体顶部的单位向量
        /// </summary>
        XYZ TopDirection { get; }

        /// <summary>
        /// 若墙体左侧为外侧则为true，否则为false
        /// </summary>
        bool IsLeftOutside { get; }
    }
}
