/*
 * Measures faces: unit normal, area-weighted centroid, up/down/side orientation, outline shape,
 * extents and perimeter in millimetres. It also thickens faces into solids and finds where two
 * faces share an intersection. GetFaceCenterPointNormal feeds GetFaceDirection and GetFaceAxes.
 * GetWidth and GetHeight pick axes with GetFaceAxes and measure along them with GetExtent.
 * FaceToSolid collects per-face solids from FaceToSolids and unions them through
 * SolidOperationUtils. FaceIntersectFaceWithoutExtend samples the raw intersection curve, keeps
 * the stretches that IsOnFace accepts on both faces, and turns each stretch into a line through
 * AddRun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// 面的朝向：顶面（法线朝上）、底面（法线朝下）、侧面（法线水平）。
    /// </summary>
    public enum FaceDirection
    {
        /// <summary>
        /// Side is 0, so a default FaceDirection value reads as a side face.
        /// </summary>
        Side = 0,
        Top = 1,
        Bottom = 2
    }

    /// <summary>
    /// 面工具：法线、中心、朝向、面转实体、洞口尺寸、面与面的交线。
    /// </summary>
    public static class FaceUtils
    {
        /// <summary>
        /// 1 mm in feet: the default thickness of a face made into a solid.
        /// </summary>
        public const double DefaultFaceSolidThickness = 0.00328083989501312;

        /// <summary>
        /// 面在其参数域中心处的单位法线（平面面为其法线）。
        /// </summary>
        public static XYZ GetFaceCenterPointNormal(IFace face)
        {
            if (face == null)
            {
                // A null face gives a null normal. GetFaceDirection treats that as Side, and
                // GetFaceAxes falls back to Z.
                return null;
            }
            var planarFace = face as IPlanarFace;
            if (planarFace != null && planarFace.Normal != null)
            {
                return planarFace.Normal.Normalize();
            }
            var box = face.GetBoundingBox();
            if (box == null)
            {
                return null;
            }
            // A curved face is sampled at the middle of its parameter-space box. Example: a UV box
            // from (0,0) to (2,4) is evaluated at (1,2).
            var normal = face.ComputeNormal(box.Min.Add(box.Max).Divide(2));
            return normal == null ? null : normal.Normalize();
        }

        /// <summary>
        /// 面的形心（按三角化面积加权）；不能三角化时为参数域中心处的点。
        /// </summary>
        public static XYZ GetFaceCenter(IFace face)
        {
            var mesh = face.Triangulate();
            if (mesh != null && mesh.NumTriangles > 0)
            {
                // Each triangle's centroid (a+b+c)/3 is weighted by its area |ab × ac| / 2.
                // Example: (0,0,0),(2,0,0),(0,2,0) has area 2 and centroid (2/3,2/3,0).
                var weighted = XYZ.Zero;
                var total = 0.0;
                for (var i = 0; i < mesh.NumTriangles; i++)
                {
                    var triangle = mesh.get_Triangle(i);
                    var a = triangle.get_Vertex(0);
                    var b = triangle.get_Vertex(1);
                    var c = triangle.get_Vertex(2);
                    var area = (b - a).CrossProduct(c - a).GetLength() / 2.0;
                    weighted = weighted + (a + b + c) / 3.0 * area;
                    total += area;
                }
                if (total > 0.0)
                {
                    return weighted / total;
                }
            }
            // Reached when there is no mesh, no triangles, or zero total area; the face is
            // evaluated at the middle of its parameter box.
            var box = face.GetBoundingBox();
            return face.Evaluate(box.Min.Add(box.Max).Divide(2));
        }

        /// <summary>
        /// 面的朝向：法线竖直分量在角度容差内为零是侧面，大于零是顶面，小于零是底面。
        /// </summary>
        public static FaceDirection GetFaceDirection(IFace face)
        {
            var normal = GetFaceCenterPointNormal(face);
            // The Z component of the unit normal is compared with AngleTolerance. A missing normal
            // also counts as Side; otherwise (0,0,1) is Top and (0,0,-1) is Bottom.
            if (normal == null || Math.Abs(normal.Z) < GeometryUtils.AngleTolerance)
            {
                return FaceDirection.Side;
            }
            return normal.Z > 0.0 ? FaceDirection.Top : FaceDirection.Bottom;
        }

        /// <summary>
        /// 面的形状：外轮廓为四条两两垂直的直线是矩形，全部为同心同半径的圆弧是圆形，其余为其他。
        /// </summary>
        public static ShapeType GetFaceShape(IFace face)
        {
            var loops = face.GetEdgesAsCurveLoops();
            if (loops.Count == 0)
            {
                return ShapeType.Others;
            }
            // The longest loop is taken as the outline, since inner holes of a face are shorter
            // than its outer edge.
            var outer = loops.OrderByDescending(loop => loop.GetExactLength()).First().ToList();
            if (outer.Count > 0 && outer.All(c => c is IArc))
            {
                var first = (IArc)outer[0];
                // A full circle made of one arc, or of several arcs sharing centre and radius
                // within 1000× LengthTolerance, counts as a circle.
                if (outer.Cast<IArc>().All(a => a.Center.IsAlmostEqualTo(first.Center, GeometryUtils.LengthTolerance * 1000)
                                                && Math.Abs(a.Radius - first.Radius) < GeometryUtils.LengthTolerance * 1000))
                {
                    return ShapeType.Circle;
                }
            }
            if (outer.Count == 4 && outer.All(c => c is ILine))
            {
                var rightAngles = true;
                for (var i = 0; i < 4; i++)
                {
                    var a = CurveUtils.GetDirection(outer[i]);
                    var b = CurveUtils.GetDirection(outer[(i + 1) % 4]);
                    // Each edge is checked against the next one, and the modulo pairs the fourth
                    // edge with the first. |dot| below AngleTolerance means a right angle.
                    rightAngles &= Math.Abs(a.DotProduct(b)) < GeometryUtils.AngleTolerance;
                }
                if (rightAngles)
                {
                    return ShapeType.Rectangle;
                }
            }
            return ShapeType.Others;
        }

        /// <summary>
        /// 面的边界曲线环。
        /// </summary>
        public static IList<ICurveLoop> FaceToCurveLoopList(IFace face)
        {
            return face.GetEdgesAsCurveLoops();
        }

        /// <summary>
        /// 面上是否有与曲线（方向）平行的直线边。
        /// </summary>
        public static bool HasParallelEdge(IFace face, ICurve curve)
        {
            var direction = CurveUtils.GetDirection(curve);
            foreach (var loop in face.GetEdgesAsCurveLoops())
            {
                foreach (var edge in loop)
                {
                    if (!(edge is ILine))
                    {
                        continue;
                    }
                    var edgeDirection = CurveUtils.GetDirection(edge);
                    // The cross product of unit directions is the sine of the angle between them,
                    // so edges running the opposite way also count as parallel.
                    if (edgeDirection.CrossProduct(direction).GetLength() < GeometryUtils.AngleTolerance)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 多个面转为实体：每个面沿其法线向外拉伸 thickness（默认 1 mm），再取并集；没有面时为空实体。
        /// </summary>
        public static ISolid FaceToSolid(IList<IFace> faces, double thickness = DefaultFaceSolidThickness)
        {
            var solids = new List<ISolid>();
            if (faces != null)
            {
                // A null list or null entries are skipped, so an empty set of solids can reach
                // UnionSolids.
                foreach (var face in faces.Where(f => f != null))
                {
                    solids.AddRange(FaceToSolids(face, thickness));
                }
            }
            return SolidOperationUtils.UnionSolids(solids);
        }

        /// <summary>
        /// 面的宽度（mm）：面内水平方向的跨度；水平面取最长边方向的跨度。
        /// </summary>
        public static double GetWidth(IFace face)
        {
            XYZ widthDirection, heightDirection;
            GetFaceAxes(face, out widthDirection, out heightDirection);
            // The span is in internal feet and is converted to millimetres by Feet2MilliMeter;
            // GetHeight does the same.
            return GetExtent(face, widthDirection) * GeometryUtils.Feet2MilliMeter;
        }

        /// <summary>
        /// 面的高度（mm）：面内竖直方向的跨度；水平面取与最长边垂直方向的跨度。
        /// </summary>
        public static double GetHeight(IFace face)
        {
            XYZ widthDirection, heightDirection;
            GetFaceAxes(face, out widthDirection, out heightDirection);
            return GetExtent(face, heightDirection) * GeometryUtils.Feet2MilliMeter;
        }

        /// <summary>
        /// 面的周长（mm）：全部边界环的长度之和。
        /// </summary>
        public static double GetFacePerimeter(IFace face)
        {
            return face.GetEdgesAsCurveLoops().Sum(loop => loop.Sum(curve => curve.Length)) * GeometryUtils.Feet2MilliMeter;
        }

        /// <summary>
        /// 两个实体上两个面的交线，只保留同时落在两个面上的部分（不延伸）。
        /// </summary>
        public static IList<ICurve> FaceIntersectFaceWithoutExtend(ISolid solid1, IFace face1, ISolid solid2, IFace face2)
        {
            var result = new List<ICurve>();
            if (face1 == null || face2 == null)
            {
                return result;
            }
            ICurve curve;
            // Only a result of Intersecting with a curve goes further; touching, coplanar and
            // failed cases return an empty list.
            if (face1.Intersect(face2, out curve) != FaceIntersectionFaceResult.Intersecting || curve == null)
            {
                return result;
            }
            var points = curve.Tessellate();
            if (points.Count < 2)
            {
                return result;
            }
            // Walk the intersection curve and keep the runs whose points lie on both faces.
            var app = GeometryServices.CreationApplication;
            var samples = new List<XYZ>();
            for (var i = 0; i < points.Count - 1; i++)
            {
                // Each tessellated segment is split into 16 samples at fractions 0 to 15/16, and
                // the last point is added after the loop. Example: 3 tessellation points give 2 ×
                // 16 + 1 = 33 samples.
                const int steps = 16;
                for (var s = 0; s < steps; s++)
                {
                    samples.Add(points[i] + (points[i + 1] - points[i]) * ((double)s / steps));
                }
            }
            samples.Add(points[points.Count - 1]);
            XYZ runStart = null;
            XYZ runEnd = null;
            foreach (var sample in samples)
            {
                // A run grows while samples lie on both faces. The first sample that fails closes
                // the run at the last sample that passed.
                if (IsOnFace(face1, sample) && IsOnFace(face2, sample))
                {
                    runStart = runStart ?? sample;
                    runEnd = sample;
                }
                else if (runStart != null)
                {
                    // Each run becomes one straight line from its first to its last sample, so a
                    // curved shared stretch is replaced by its chord.
                    AddRun(result, app, runStart, runEnd);
                    runStart = null;
                }
            }
            // Closes a run that lasts to the final sample.
            if (runStart != null)
            {
                AddRun(result, app, runStart, runEnd);
            }
            return result;
        }

        /// <summary>
        /// 点是否（在长度容差内）落在面上。
        /// </summary>
        public static bool IsOnFace(IFace face, XYZ point)
        {
            var projection = face.Project(point);
            // A failed projection gives null and counts as off the face. Otherwise the point
            // counts as on the face within 1000× LengthTolerance.
            return projection != null && projection.Distance < GeometryUtils.LengthTolerance * 1000;
        }

        private static void AddRun(IList<ICurve> result, BriraLin.RvtWrapper.Core.Creation.ICreationApplication app, XYZ start, XYZ end)
        {
            // A run of a single sample has equal ends and is dropped, as is any run no longer than
            // ShortCurveTolerance.
            if (start.DistanceTo(end) > app.ShortCurveTolerance)
            {
                result.Add(app.NewLineBound(start, end));
            }
        }

        /// <summary>
        /// This is a lazy iterator, evaluated as FaceToSolid adds its results. A planar face is
        /// extruded once with all its loops, so holes are kept.
        /// </summary>
        private static IEnumerable<ISolid> FaceToSolids(IFace face, double thickness)
        {
            var creation = GeometryServices.GeometryCreationUtilities;
            var planarFace = face as IPlanarFace;
            if (planarFace != null)
            {
                var loops = face.GetEdgesAsCurveLoops();
                if (loops.Count > 0)
                {
                    yield return creation.CreateExtrusionGeometry(loops, planarFace.Normal.Normalize(), thickness);
                }
                yield break;
            }
            // A curved face is made of its triangles, each pushed out along its own normal.
            var mesh = face.Triangulate();
            // A curved face without a mesh yields nothing.
            if (mesh == null)
            {
                yield break;
            }
            for (var i = 0; i < mesh.NumTriangles; i++)
            {
                var triangle = mesh.get_Triangle(i);
                var points = new List<XYZ> { triangle.get_Vertex(0), triangle.get_Vertex(1), triangle.get_Vertex(2) };
                // The normal follows the vertex order, and its length is twice the triangle's
                // area. Near-zero values mark collapsed triangles, which are skipped.
                var normal = (points[1] - points[0]).CrossProduct(points[2] - points[0]);
                if (normal.GetLength() < GeometryUtils.LengthTolerance)
                {
                    continue;
                }
                var prism = SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { points }, normal.Normalize(), thickness);
                if (prism != null)
                {
                    yield return prism;
                }
            }
        }

        private static void GetFaceAxes(IFace face, out XYZ widthDirection, out XYZ heightDirection)
        {
            var normal = GetFaceCenterPointNormal(face) ?? XYZ.BasisZ;
            // A face that is not horizontal (|Z| < 1 - AngleTolerance) gets width Z × n and height
            // n × width. Example: n (1,0,0) gives width (0,1,0) and height (0,0,1).
            if (Math.Abs(normal.Z) < 1.0 - GeometryUtils.AngleTolerance)
            {
                // A face that is not horizontal: width runs level in the face, height up the face.
                widthDirection = XYZ.BasisZ.CrossProduct(normal).Normalize();
                heightDirection = normal.CrossProduct(widthDirection).Normalize();
                return;
            }
            // A horizontal face has no level direction of its own, so its longest edge sets the
            // width; with no edges the X axis is used. Example: n (0,0,1) with the longest edge
            // along X gives height Z × X = (0,1,0).
            var longest = face.GetEdgesAsCurveLoops().SelectMany(loop => loop).OrderByDescending(c => c.Length).FirstOrDefault();
            widthDirection = longest == null ? XYZ.BasisX : CurveUtils.GetDirection(longest);
            heightDirection = normal.CrossProduct(widthDirection).Normalize();
        }

        private static double GetExtent(IFace face, XYZ direction)
        {
            // Tessellated edge points are projected onto the direction, and the extent is max
            // minus min. Example: dot values from 1 to 4 give 3 ft. A face without edges gives 0.
            var points = face.GetEdgesAsCurveLoops().SelectMany(loop => loop).SelectMany(c => c.Tessellate()).ToList();
            if (points.Count == 0)
            {
                return 0.0;
            }
            var values = points.Select(p => p.DotProduct(direction)).ToList();
            return values.Max() - values.Min();
        }
    }
}
