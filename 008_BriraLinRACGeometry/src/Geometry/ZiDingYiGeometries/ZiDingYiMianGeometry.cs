/*
 * Adds no members of its own; all behavior comes from FaceComponentGeometry, which also supplies
 * IZiDingYiMianGeometry.
 */
using BriraLin.RAC.Geometry.Core.ZiDingYiGeometries;
namespace BriraLin.RAC.Geometry.Geometry.ZiDingYiGeometries
{
    public class ZiDingYiMianGeometry : FaceComponentGeometry ,IZiDingYiMianGeometry
    {
    }
}
