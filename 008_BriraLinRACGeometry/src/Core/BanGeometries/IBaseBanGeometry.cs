/*
 * Adds a flatness flag and checks for banked or nonplanar faces to the face-component geometry
 * contract.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.BanGeometries
{
    /// <summary>
    /// 板族类的几何类
    /// </summary>
    public interface IBaseBanGeometry:IFaceComponentGeometry
    {
        bool IsFlat { get; }
        bool HasBankedFace();
        bool HasNonplanarFace();
    }
}
