using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.MenChuangGeometries
{
    /// <summary>
    /// 门窗几何：门窗在墙上开的洞。
    /// </summary>
    public interface IMenChuangGeometry : IHoleBaseGeometry
    {
    }
}
