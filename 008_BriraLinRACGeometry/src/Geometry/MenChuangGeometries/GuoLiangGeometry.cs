/*
 * Combines BaseLiangGeometry behaviour with the IGuoLiangGeometry contract and adds no members of
 * its own.
 */
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RAC.Geometry.Geometry.LiangGeometries;

namespace BriraLin.RAC.Geometry.Geometry.MenChuangGeometries
{
    public class GuoLiangGeometry : BaseLiangGeometry, IGuoLiangGeometry
    {
    }
}
