using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.ZiDingYiGeometries
{
    /// <summary>
    /// 自定义点构件几何（点类构件）。
    /// </summary>
    public interface IZiDingYiDianGeometry : IPointComponentGeometry
    {
    }
}
