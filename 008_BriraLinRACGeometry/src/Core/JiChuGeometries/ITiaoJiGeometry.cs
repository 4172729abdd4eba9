using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.JiChuGeometries
{
    /// <summary>
    /// 条形基础几何（线形构件）。
    /// </summary>
    public interface ITiaoJiGeometry : ILineComponentGeometry
    {
    }
}
