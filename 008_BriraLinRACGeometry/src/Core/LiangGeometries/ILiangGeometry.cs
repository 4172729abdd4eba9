using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.LiangGeometries
{
    /// <summary>
    /// 梁几何。
    /// </summary>
    public interface ILiangGeometry : IBaseLiangGeometry
    {
    }
}
