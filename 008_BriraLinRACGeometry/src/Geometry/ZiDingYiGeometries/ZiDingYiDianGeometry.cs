using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

using BriraLin.RAC.Geometry.Core.ZiDingYiGeometries;
using BriraLin.RAC.Geometry.Geometry;


namespace BriraLin.RAC.Geometry.Geometry.ZiDingYiGeometries
{
    /// <summary>
    /// 自定义点构件图元类。
    /// </summary>
    public class ZiDingYiDianGeometry : PointComponentGeometry ,IZiDingYiDianGeometry
    {
    }
}
