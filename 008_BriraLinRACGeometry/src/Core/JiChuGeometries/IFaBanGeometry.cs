using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.JiChuGeometries
{
    /// <summary>
    /// 筏板几何（板类构件）。
    /// </summary>
    public interface IFaBanGeometry : BriraLin.RAC.Geometry.Core.BanGeometries.IBaseBanGeometry
    {
    }
}
