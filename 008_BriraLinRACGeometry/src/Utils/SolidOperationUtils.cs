/*
 * Builds and combines solids through the wrapper's creation and Boolean services. It unions solid
 * sets, makes an empty solid, boxes and prisms, projects a solid onto a plane as a face, keeps the
 * part of a solid on one side of a plane or between two planes, and finds a solid's top and bottom
 * along a vertical line. CutByPlane intersects the solid with a large prism standing on the plane.
 * SolidProjectToFace unions thin prisms built from each face's projected outline and picks their
 * face lying on the plane. CreatePrism orders the loops so the largest one becomes the outer loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// 实体运算工具：并集、空实体、投影面、两平面间的部分、点处的上下标高。
    /// All work goes through the Revit wrapper's geometry creation and Boolean services.
    /// </summary>
    public static class SolidOperationUtils
    {
        /// <summary>
        /// Height of the thin prisms built on a projection plane, in feet.
        /// </summary>
        private const double ProjectionPrismHeight = 1.0;

        /// <summary>
        /// 实体的并集；null 项跳过，没有实体时为空实体，一个实体时为它的副本。
        /// </summary>
        public static ISolid UnionSolids(this IEnumerable<ISolid> solids)
        {
            // The result stays null until the first non-null solid arrives.
            ISolid result = null;
            if (solids != null)
            {
                var booleanUtils = GeometryServices.BooleanOperationsUtils;
                foreach (var solid in solids.Where(s => s != null))
                {
                    // The first solid is cloned, so a single input gives a copy rather than the
                    // caller's object.
                    result = result == null ? solid.Clone() : booleanUtils.ExecuteBooleanOperation(result, solid, BooleanOperationsType.Union);
                }
            }
            // A null, empty or all-null input gives the empty solid instead of null.
            return result ?? NewEmptySolid();
        }

        /// <summary>
        /// 空实体（体积为零）：一个单位立方体减去它自己。
        /// </summary>
        public static ISolid NewEmptySolid()
        {
            // This is the unit cube from (0,0,0) to (1,1,1).
            var box = CreateBox(XYZ.Zero, new XYZ(1.0, 1.0, 1.0));
            // Subtracting a clone of the box from the box leaves a solid of zero volume.
            return GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(box, box.Clone(), BooleanOperationsType.Difference);
        }

        /// <summary>
        /// 轴向包围盒实体（min 到 max）。
        /// </summary>
        public static ISolid CreateBox(XYZ min, XYZ max)
        {
            // The rectangle lies at min.Z and is extruded upward by the height difference. For min
            // (0,0,0) and max (2,3,4), a 2 by 3 rectangle is extruded 4 ft.
            var loop = CurveUtils.CreatePolygonLoop(new List<XYZ>
            {
                new XYZ(min.X, min.Y, min.Z),
                new XYZ(max.X, min.Y, min.Z),
                new XYZ(max.X, max.Y, min.Z),
                new XYZ(min.X, max.Y, min.Z)
            });
            return GeometryServices.GeometryCreationUtilities.CreateExtrusionGeometry(new List<ICurveLoop> { loop }, XYZ.BasisZ, max.Z - min.Z);
        }

        /// <summary>
        /// 实体沿 direction 在平面上的投影面：实体各面（与投影方向平行的面除外）的投影多边形各自在平面上拉伸成薄棱柱，
        /// 取并集后落在平面上的那个面。实体为空或投影为空时为null。
        /// </summary>
        public static IFace SolidProjectToFace(ISolid solid, IPlane plane, XYZ direction)
        {
            // Null inputs, or a solid without faces, give null.
            if (solid == null || plane == null || direction == null || solid.Faces.Size == 0)
            {
                return null;
            }
            var normal = plane.Normal.Normalize();
            var dir = direction.Normalize();
            // A direction lying almost in the plane cannot reach it, and ProjectAlong would divide
            // by nearly zero, so null is returned.
            if (Math.Abs(dir.DotProduct(normal)) < GeometryUtils.AngleTolerance)
            {
                return null;
            }
            var prisms = new List<ISolid>();
            foreach (var face in solid.Faces)
            {
                // Faces whose normal is nearly perpendicular to the direction project onto a line,
                // so they are skipped.
                var faceNormal = FaceUtils.GetFaceCenterPointNormal(face);
                if (faceNormal == null || Math.Abs(faceNormal.DotProduct(dir)) < GeometryUtils.AngleTolerance)
                {
                    continue;
                }
                var loops = new List<IList<XYZ>>();
                foreach (var curveLoop in face.GetEdgesAsCurveLoops())
                {
                    // Each edge loop is tessellated, and every point is moved along the direction
                    // onto the plane.
                    var points = CurveUtils.TessellateLoop(curveLoop).Select(p => ProjectAlong(p, plane.Origin, normal, dir)).ToList();
                    points = CurveUtils.RemoveDuplicatePoints(points);
                    // Loops with fewer than three distinct points, or with negligible area, are
                    // dropped. A face with no loops left gets a null prism.
                    if (points.Count >= 3 && CurveUtils.PolygonArea(points, normal) > GeometryUtils.LengthTolerance)
                    {
                        loops.Add(points);
                    }
                }
                // Each prism stands on the plane and rises 1 ft along the plane normal, so all of
                // their bases lie in the plane.
                var prism = CreatePrism(loops, normal, ProjectionPrismHeight);
                if (prism != null)
                {
                    prisms.Add(prism);
                }
            }
            if (prisms.Count == 0)
            {
                return null;
            }
            var union = UnionSolids(prisms);
            // The base face points against the plane normal, because the prisms are extruded along
            // it. Faces within 0.001 ft (1000 times LengthTolerance) of the plane qualify, and the
            // largest is returned.
            return union.Faces.OfType<IPlanarFace>()
                .Where(f => f.Normal.IsAlmostEqualTo(normal.Negate(), GeometryUtils.AngleTolerance)
                            && Math.Abs((f.Origin - plane.Origin).DotProduct(normal)) < GeometryUtils.LengthTolerance * 1000)
                .OrderByDescending(f => f.Area)
                .FirstOrDefault();
        }

        /// <summary>
        /// 实体在两个平面之间的部分（平面法线指向保留的一侧）；没有这样的部分时为null。
        /// </summary>
        public static ISolid GetSolidBetweenPlane(ISolid solid, IPlane upPlane, IPlane downPlane)
        {
            if (solid == null)
            {
                return null;
            }
            // The solid is cut by upPlane first, and then by downPlane, but only while something
            // is left.
            var result = CutByPlane(solid, upPlane);
            if (result != null)
            {
                result = CutByPlane(result, downPlane);
            }
            // A zero-volume remainder counts as nothing between the planes.
            return result == null || result.Volume <= 0.0 ? null : result;
        }

        /// <summary>
        /// 实体在平面法线一侧的部分；没有时为null。
        /// </summary>
        public static ISolid CutByPlane(ISolid solid, IPlane plane)
        {
            if (solid == null || plane == null)
            {
                // A null plane means no cut, so the solid comes back unchanged.
                return solid;
            }
            var box = solid.GetBoundingBox();
            if (box == null)
            {
                return null;
            }
            // The box corners are taken into model coordinates when the box carries a transform.
            var min = box.Transform == null ? box.Min : box.Transform.OfPoint(box.Min);
            var max = box.Transform == null ? box.Max : box.Transform.OfPoint(box.Max);
            // The square's side is twice the box diagonal plus 10 ft, so it covers the solid.
            // Example: a diagonal of 3 ft gives a size of 16 and a half-side of 8.
            var size = (max - min).GetLength() * 2.0 + 10.0;
            var centre = (min + max) / 2.0;
            var normal = plane.Normal.Normalize();
            // The box centre is projected onto the plane, so the square is centred near the solid.
            var origin = centre - normal * (centre - plane.Origin).DotProduct(normal);
            var xAxis = CurveUtils.GetPerpendicular(normal);
            // Together with xAxis, this gives two in-plane axes that span the square.
            var yAxis = normal.CrossProduct(xAxis).Normalize();
            var half = size / 2.0;
            var square = new List<XYZ>
            {
                origin - xAxis * half - yAxis * half,
                origin + xAxis * half - yAxis * half,
                origin + xAxis * half + yAxis * half,
                origin - xAxis * half + yAxis * half
            };
            // The prism starts in the plane and rises size along the normal, covering the solid's
            // part on that side.
            var halfSpace = CreatePrism(new List<IList<XYZ>> { square }, normal, size);
            // Intersecting the solid with the prism keeps only the part on the normal's side.
            var result = GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(solid, halfSpace, BooleanOperationsType.Intersect);
            return result == null || result.Volume <= 0.0 ? null : result;
        }

        /// <summary>
        /// 过点的竖直线穿过实体的最高和最低标高（elevationStart 为顶，elevationEnd 为底）；竖直线不穿过实体时为false。
        /// </summary>
        public static bool GetLevelAtPoint(ISolid solid, XYZ point, ref double elevationStart, ref double elevationEnd)
        {
            if (solid == null || point == null)
            {
                return false;
            }
            var box = solid.GetBoundingBox();
            if (box == null)
            {
                return false;
            }
            var min = box.Transform == null ? box.Min : box.Transform.OfPoint(box.Min);
            var max = box.Transform == null ? box.Max : box.Transform.OfPoint(box.Max);
            var app = GeometryServices.CreationApplication;
            // The line runs from 1 ft below the box's bottom to 1 ft above its top, so it crosses
            // the whole solid at the point's X and Y.
            var line = app.NewLineBound(new XYZ(point.X, point.Y, Math.Min(min.Z, max.Z) - 1.0), new XYZ(point.X, point.Y, Math.Max(min.Z, max.Z) + 1.0));
            // Only the pieces of the line inside the solid are returned.
            var intersection = solid.IntersectWithCurve(line, app.NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode.CurveSegmentsInside));
            if (intersection == null || intersection.SegmentCount == 0)
            {
                return false;
            }
            // The extremes are taken over all segments. Segments at z 0–2 and 5–8 give a start of
            // 8 and an end of 0, spanning the gap between them.
            var top = double.MinValue;
            var bottom = double.MaxValue;
            for (var i = 0; i < intersection.SegmentCount; i++)
            {
                var segment = intersection.GetCurveSegment(i);
                foreach (var end in new[] { segment.GetEndPoint(0), segment.GetEndPoint(1) })
                {
                    top = Math.Max(top, end.Z);
                    bottom = Math.Min(bottom, end.Z);
                }
            }
            elevationStart = top;
            elevationEnd = bottom;
            return true;
        }

        /// <summary>
        /// 平面多边形（第一条为外轮廓，其余为洞）沿 normal 拉伸 height 的棱柱；多边形不足时为null。
        /// </summary>
        internal static ISolid CreatePrism(IList<IList<XYZ>> polygons, XYZ normal, double height)
        {
            if (polygons.Count == 0)
            {
                return null;
            }
            // Loops are sorted by area about the normal, largest first, so index 0 is taken as the
            // outer loop.
            var ordered = polygons.OrderByDescending(p => CurveUtils.PolygonArea(p, normal)).ToList();
            var loops = new List<ICurveLoop>();
            for (var i = 0; i < ordered.Count; i++)
            {
                var points = ordered[i].ToList();
                // The sign of the signed area about the normal gives the loop's winding.
                var counterclockwise = CurveUtils.SignedPolygonArea(points, normal) > 0.0;
                // The outer loop runs counterclockwise about the extrusion direction, holes the other way.
                if (counterclockwise != (i == 0))
                {
                    points.Reverse();
                }
                loops.Add(CurveUtils.CreatePolygonLoop(points));
            }
            // The loops are extruded height along the normal from the polygon plane.
            return GeometryServices.GeometryCreationUtilities.CreateExtrusionGeometry(loops, normal, height);
        }

        /// <summary>
        /// t is the point's signed distance from the plane divided by the direction's component
        /// along the normal. Moving back by direction times t lands the point on the plane.
        /// Example: a point at z=5, a plane at z=0 with normal +Z and direction +Z give t=5 and
        /// z=0.
        /// </summary>
        private static XYZ ProjectAlong(XYZ point, XYZ origin, XYZ normal, XYZ direction)
        {
            var t = (point - origin).DotProduct(normal) / direction.DotProduct(normal);
            return point - direction * t;
        }
    }
}
