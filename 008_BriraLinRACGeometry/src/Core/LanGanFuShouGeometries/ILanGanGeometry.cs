using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.LanGanFuShouGeometries
{
    /// <summary>
    /// 栏杆扶手几何。
    /// </summary>
    public interface ILanGanGeometry : IBaseGeometry
    {
    }
}
