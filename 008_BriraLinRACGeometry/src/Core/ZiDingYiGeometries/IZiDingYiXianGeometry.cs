using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.ZiDingYiGeometries
{
    /// <summary>
    /// 自定义线构件几何（线形构件）。
    /// </summary>
    public interface IZiDingYiXianGeometry : ILineComponentGeometry
    {
    }
}
