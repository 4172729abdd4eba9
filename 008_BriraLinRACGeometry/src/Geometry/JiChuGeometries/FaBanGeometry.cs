using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Geometry.Core.JiChuGeometries;
using BriraLin.RAC.Geometry.Geometry.BanGeometries;

namespace BriraLin.RAC.Geometry.Geometry.JiChuGeometries
{
    /// <summary>
    ///  筏板
    /// </summary>
    public class FaBanGeometry : BaseBanGeometry, IFaBanGeometry
    {

    }
}
