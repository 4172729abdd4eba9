using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.LiangGeometries
{
    /// <summary>
    /// 暗梁几何。
    /// </summary>
    public interface IAnLiangGeometry : IBaseLiangGeometry
    {
    }
}
