/*
 * Collects every solid of nonzero volume from an element's or geometry element's geometry,
 * flattening geometry instances at any depth, and offers small solid and point helpers built on
 * SolidOperationUtils. Both GetSolids overloads give a fresh list to one recursive collector. The
 * constants supply the unit conversions and the tolerances that the solid and curve utilities
 * compare against.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry
{
    /// <summary>
    /// 几何通用工具：图元的实体、单位换算和容差。
    /// </summary>
    public static class GeometryUtils
    {
        /// <summary>
        /// 1 mm in feet (the internal length unit).
        /// </summary>
        public const double MilliMeter2Feet = 1.0 / 304.8;

        /// <summary>
        /// 1 ft in mm.
        /// </summary>
        public const double Feet2MilliMeter = 304.8;

        /// <summary>
        /// Tolerance on unit-vector components (about 0.8 degrees).
        /// </summary>
        public const double AngleTolerance = 1.0e-4;

        /// <summary>
        /// Tolerance on lengths in feet.
        /// </summary>
        public const double LengthTolerance = 1.0e-6;

        /// <summary>
        /// 图元几何中体积不为零的全部实体（几何实例展开为实例几何）；图元为null或没有几何时为空表。
        /// </summary>
        public static IList<ISolid> GetSolids(IElement element)
        {
            // The list is made before the null check, so a null element gives an empty list rather
            // than null.
            var solids = new List<ISolid>();
            if (element == null)
            {
                return solids;
            }
            // A null geometry result is handled by CollectSolids, which then adds nothing.
            var geometry = element.get_Geometry(GeometryServices.CreationApplication.NewOptions());
            CollectSolids(geometry, solids);
            return solids;
        }

        /// <summary>
        /// 几何元素中体积不为零的全部实体（几何实例展开为实例几何）。
        /// </summary>
        public static IList<ISolid> GetSolids(IGeometryElement geometry)
        {
            var solids = new List<ISolid>();
            CollectSolids(geometry, solids);
            return solids;
        }

        /// <summary>
        /// Appends into the caller's list in the geometry's enumeration order, with each instance's
        /// geometry inlined where the instance appears.
        /// </summary>
        private static void CollectSolids(IGeometryElement geometry, IList<ISolid> solids)
        {
            if (geometry == null)
            {
                return;
            }
            foreach (var geometryObject in geometry)
            {
                var solid = geometryObject as ISolid;
                if (solid != null)
                {
                    // Solids whose volume is zero are left out, so empty solids never reach
                    // callers.
                    if (solid.Volume > 0.0)
                    {
                        solids.Add(solid);
                    }
                    // A solid is never also tested as a geometry instance.
                    continue;
                }
                var instance = geometryObject as IGeometryInstance;
                if (instance != null)
                {
                    // Recursing here flattens nested instances, however deep, into the same list.
                    CollectSolids(instance.GetInstanceGeometry(), solids);
                }
            }
        }

        /// <summary>
        /// 点是否与点集中的某点重合（距离不超过容差）。
        /// </summary>
        public static bool PointIsInPoints(XYZ point, IList<XYZ> points, double tolerance)
        {
            // The test is inclusive and false for a null point, a null list or an empty list. For
            // example, with a tolerance of 1e-6, a point exactly 1e-6 ft from a listed point
            // counts as coincident.
            return point != null && points != null && points.Any(p => p.DistanceTo(point) <= tolerance);
        }

        /// <summary>
        /// 实体在平面之下（平面法线背面一侧）的部分；没有这样的部分时为null。
        /// </summary>
        public static ISolid SolidCutDownByPlane(ISolid solid, IPlane plane)
        {
            // CutByPlane keeps the side the plane normal points to, so the plane is rebuilt at the
            // same origin with the negated normal to keep the side behind the original normal.
            return SolidOperationUtils.CutByPlane(solid, GeometryServices.CreationApplication.NewPlane(plane.Normal.Negate(), plane.Origin));
        }

        /// <summary>
        /// 实体主体（最大的连通部分）的体积。
        /// </summary>
        public static double SolidBodyVolume(ISolid solid)
        {
            // DefaultIfEmpty makes an empty split give 0 instead of Max throwing. For pieces of
            // 2.0 and 0.5 cubic feet, the result is 2.0.
            return solid == null ? 0.0 : GeometryServices.SolidUtils.SplitVolumes(solid).Select(s => s.Volume).DefaultIfEmpty(0.0).Max();
        }
    }
}
