using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.ZiDingYiGeometries
{
    /// <summary>
    /// 自定义面构件几何（面类构件）。
    /// </summary>
    public interface IZiDingYiMianGeometry : IFaceComponentGeometry
    {
    }
}
