/*
 * Declares AnLiangGeometry, which only combines BaseLiangGeometry with IAnLiangGeometry and adds
 * no members.
 */
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    public class AnLiangGeometry : BaseLiangGeometry, IAnLiangGeometry
    {
    }
}
