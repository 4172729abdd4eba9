using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// 栏板几何（线形构件）。
    /// </summary>
    public interface ILanBanGeometry : ILineComponentGeometry
    {
    }
}
