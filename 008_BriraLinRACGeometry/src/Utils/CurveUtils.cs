/*
 * Projects curves and points onto planes, cuts tangent lines from curves, and turns curve loops
 * into point polygons that can be cleaned, measured by signed area, and rebuilt as closed line
 * loops. Every curve is created through GeometryServices.CreationApplication. Nearness tests scale
 * GeometryUtils.LengthTolerance by 1, 100 or 1000 depending on the step, so a point kept by one
 * method may still be merged by another. Points from TessellateLoop come without a repeated
 * closing point, which is the form RemoveDuplicatePoints, SignedPolygonArea and CreatePolygonLoop
 * work on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// 曲线工具：投影、截取、多边形轮廓。
    /// </summary>
    public static class CurveUtils
    {
        /// <summary>
        /// 曲线在平面上的正投影：直线投影两端点，圆弧投影两端点和中点，其他曲线投影为两端点间的直线；投影退化为点时为null。
        /// </summary>
        public static ICurve ProjectToPlane(ICurve curve, IPlane plane)
        {
            if (curve == null || plane == null)
            {
                return null;
            }
            var app = GeometryServices.CreationApplication;
            // Both ends are projected first. If they fall within ShortCurveTolerance of each
            // other, for example a line running along the plane normal, no bound curve can be
            // built and null is returned.
            var start = ProjectToPlane(curve.GetEndPoint(0), plane);
            var end = ProjectToPlane(curve.GetEndPoint(1), plane);
            if (start.DistanceTo(end) < app.ShortCurveTolerance)
            {
                return null;
            }
            if (curve is IArc)
            {
                // An arc is rebuilt through its projected point at normalized parameter 0.5. When
                // the arc is seen edge-on, the three points are collinear and the result drops to
                // the straight line below; ellipses, splines and other curves always become the
                // chord.
                var middle = ProjectToPlane(curve.Evaluate(0.5, true), plane);
                if (!IsNearlyCollinear(start, middle, end))
                {
                    return app.NewArc(start, end, middle);
                }
            }
            return app.NewLineBound(start, end);
        }

        /// <summary>
        /// 点在平面上的正投影。
        /// </summary>
        public static XYZ ProjectToPlane(XYZ point, IPlane plane)
        {
            var normal = plane.Normal.Normalize();
            // Removes the normal component: p - n((p - o)·n), with n normalized so that a scaled
            // normal does not scale the offset. Example: origin (0,0,0), normal (0,0,2) → n
            // (0,0,1); point (3,4,5) gives (3,4,0).
            return point - normal * (point - plane.Origin).DotProduct(normal);
        }

        /// <summary>
        /// 从曲线上的点沿该点切线方向截取长度为 length 的直线（length 为负时向曲线起点方向）；reverse 为真时反向。
        /// </summary>
        public static ICurve CreateTrimCurve(ICurve curve, XYZ point, double length, bool reverse)
        {
            var app = GeometryServices.CreationApplication;
            var projection = curve.Project(point);
            // When the point cannot be projected onto the curve, the tangent at the start
            // parameter is used. BasisX of the derivatives transform is the first derivative, i.e.
            // the tangent.
            var parameter = projection == null ? curve.GetEndParameter(0) : projection.Parameter;
            var derivatives = curve.ComputeDerivatives(parameter, false);
            var tangent = derivatives.BasisX.Normalize();
            var other = point + tangent * length;
            // In both branches the line runs along the tangent. Example: tangent (1,0,0), point at
            // the origin, length -2 gives other (-2,0,0) and a line from (-2,0,0) to (0,0,0);
            // reverse then flips it.
            var line = length >= 0 ? app.NewLineBound(point, other) : app.NewLineBound(other, point);
            return reverse ? line.CreateReversed() : line;
        }

        /// <summary>
        /// 曲线环的折线点（曲线依次细分，首尾不重复）。
        /// </summary>
        public static IList<XYZ> TessellateLoop(IEnumerable<ICurve> curveLoop)
        {
            var points = new List<XYZ>();
            foreach (var curve in curveLoop)
            {
                var curvePoints = curve.Tessellate();
                // The first curve is never reversed because nothing has been collected yet. Each
                // later curve is flipped when its first tessellated point is not within 1000×
                // LengthTolerance of the last point kept.
                if (points.Count > 0 && curvePoints.Count > 0 && !points[points.Count - 1].IsAlmostEqualTo(curvePoints[0], GeometryUtils.LengthTolerance * 1000))
                {
                    // The curve runs the other way round.
                    curvePoints = curvePoints.Reverse().ToList();
                }
                foreach (var point in curvePoints)
                {
                    // Skips the shared joint point, so the end of one curve and the start of the
                    // next are not stored twice.
                    if (points.Count == 0 || !points[points.Count - 1].IsAlmostEqualTo(point, GeometryUtils.LengthTolerance))
                    {
                        points.Add(point);
                    }
                }
            }
            // Drops the closing point that repeats the first one, so the polygon is implicitly
            // closed.
            if (points.Count > 1 && points[0].IsAlmostEqualTo(points[points.Count - 1], GeometryUtils.LengthTolerance))
            {
                points.RemoveAt(points.Count - 1);
            }
            return points;
        }

        /// <summary>
        /// 去掉相邻重复点和共线的中间点。
        /// </summary>
        public static List<XYZ> RemoveDuplicatePoints(IList<XYZ> points)
        {
            var result = new List<XYZ>();
            foreach (var point in points)
            {
                // Uses a 100× LengthTolerance, coarser than TessellateLoop, so close points that
                // survived tessellation can still merge here.
                if (result.Count == 0 || !result[result.Count - 1].IsAlmostEqualTo(point, GeometryUtils.LengthTolerance * 100))
                {
                    result.Add(point);
                }
            }
            if (result.Count > 1 && result[0].IsAlmostEqualTo(result[result.Count - 1], GeometryUtils.LengthTolerance * 100))
            {
                result.RemoveAt(result.Count - 1);
            }
            var changed = true;
            // Each removal restarts the scan, because indices shift and the removed point's
            // neighbours gain new neighbours. Indices wrap, so the first point can go too.
            // Example: (0,0),(1,0),(2,0),(2,2),(0,2) loses (1,0). The loop stops once fewer than
            // three points remain.
            while (changed && result.Count >= 3)
            {
                changed = false;
                for (var i = 0; i < result.Count; i++)
                {
                    var previous = result[(i + result.Count - 1) % result.Count];
                    var next = result[(i + 1) % result.Count];
                    if (IsNearlyCollinear(previous, result[i], next))
                    {
                        result.RemoveAt(i);
                        changed = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 多边形面积（绝对值），按 normal 方向投影。
        /// </summary>
        public static double PolygonArea(IList<XYZ> points, XYZ normal)
        {
            return Math.Abs(SignedPolygonArea(points, normal));
        }

        /// <summary>
        /// 多边形有向面积：绕 normal 逆时针为正。
        /// </summary>
        public static double SignedPolygonArea(IList<XYZ> points, XYZ normal)
        {
            var sum = XYZ.Zero;
            for (var i = 0; i < points.Count; i++)
            {
                // Computes the vector shoelace sum. Example: unit square
                // (0,0,0),(1,0,0),(1,1,0),(0,1,0) gives cross terms 0, (0,0,1), (0,0,1), 0; the
                // sum is (0,0,2), which dotted with Z and halved is +1, counter-clockwise. An
                // empty list gives 0.
                sum = sum + points[i].CrossProduct(points[(i + 1) % points.Count]);
            }
            return sum.DotProduct(normal.Normalize()) / 2.0;
        }

        /// <summary>
        /// 闭合折线的曲线环。
        /// </summary>
        public static ICurveLoop CreatePolygonLoop(IList<XYZ> points)
        {
            var app = GeometryServices.CreationApplication;
            var curves = new List<ICurve>();
            for (var i = 0; i < points.Count; i++)
            {
                // The modulo makes the last edge return to the first point. A list that ends with
                // a copy of its first point would produce a zero-length last edge.
                curves.Add(app.NewLineBound(points[i], points[(i + 1) % points.Count]));
            }
            return app.NewCurveLoop(curves);
        }

        /// <summary>
        /// 三点是否（在长度容差内）共线：中间点到首尾连线的距离很小。
        /// </summary>
        public static bool IsNearlyCollinear(XYZ first, XYZ middle, XYZ last)
        {
            var chord = last - first;
            var length = chord.GetLength();
            // When first and last nearly coincide there is no chord to measure from, so the three
            // points count as collinear.
            if (length < GeometryUtils.LengthTolerance)
            {
                return true;
            }
            // The middle point's distance from the chord line is |(m - f) × chord| / |chord|,
            // compared with 100× LengthTolerance.
            return (middle - first).CrossProduct(chord).GetLength() / length < GeometryUtils.LengthTolerance * 100;
        }

        /// <summary>
        /// 与给定方向垂直的一个单位向量。
        /// </summary>
        public static XYZ GetPerpendicular(XYZ direction)
        {
            var d = direction.Normalize();
            // The Z axis is used as the helper unless the direction is nearly vertical (|z| ≥
            // 0.9), where Z × d would be close to zero. Example: d (1,0,0) gives Z × X = (0,1,0).
            var axis = Math.Abs(d.Z) < 0.9 ? XYZ.BasisZ : XYZ.BasisX;
            return axis.CrossProduct(d).Normalize();
        }

        /// <summary>
        /// 直线（或曲线两端点连线）的单位方向。
        /// </summary>
        public static XYZ GetDirection(ICurve curve)
        {
            var line = curve as ILine;
            if (line != null && line.Direction != null)
            {
                return line.Direction.Normalize();
            }
            // For a curve that is not a line, the chord between its ends is used; a curve whose
            // ends meet gives a zero chord.
            return (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
        }
    }
}
