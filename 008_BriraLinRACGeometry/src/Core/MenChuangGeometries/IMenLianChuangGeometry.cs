using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.MenChuangGeometries
{
    /// <summary>
    /// 门连窗几何。
    /// </summary>
    public interface IMenLianChuangGeometry : IMenChuangGeometry
    {
    }
}
