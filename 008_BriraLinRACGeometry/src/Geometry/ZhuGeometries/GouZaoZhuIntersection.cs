/*
 * Plain data holder for IGouZaoZhuIntersection: a level region, an intersection curve and a
 * stretch path, all freely settable, with no logic of its own.
 */
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.ZhuGeometries {
  /// <summary>
  /// 构造柱与墙的相交关系
  /// </summary>
  class GouZaoZhuIntersection : IGouZaoZhuIntersection {
    public LevelRegion ComponentLevelRegion {
      get;
      set;
    }

    public ICurve IntersectCurve {
      get;
      set;
    }

    public ICurve StretchPath {
      get;
      set;
    }
  }
}
