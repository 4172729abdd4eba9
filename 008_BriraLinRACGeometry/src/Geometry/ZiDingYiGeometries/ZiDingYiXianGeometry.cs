
/*
 * Declares ZiDingYiXianGeometry with no members of its own, so any IZiDingYiXianGeometry members
 * it needs are supplied by LineComponentGeometry.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

using BriraLin.RAC.Geometry.Core.ZiDingYiGeometries;
using BriraLin.RAC.Geometry.Geometry;

namespace BriraLin.RAC.Geometry.Geometry.ZiDingYiGeometries
{
    public class ZiDingYiXianGeometry : LineComponentGeometry ,IZiDingYiXianGeometry
    {
    }
}
