/*
 * Computes polygon areas from point lists, edge arrays and curve loops. The GetPolygon overloads
 * turn edges or curves into a closed list of start points. The GetArea overloads check that at
 * least three points result and pass them to GetPolygonArea. That method applies the shoelace
 * formula to the X and Y coordinates and also reports a normal that depends on the point order.
 */
using System;
using BriraLin.Framework.AddIn.Utilities;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// 封装对多边形的操作
    /// </summary>
    public static class PolygonHelper
    {
        /// <summary>
        /// 计算多边形的面积
        /// </summary>
        /// <param name="points">多边形点集</param>
        /// <param name="normal">多边形的法向量</param>
        /// <returns></returns>
        public static double GetPolygonArea(IList<XYZ> points, out XYZ normal)
        {
            if (points == null || points.Count < 3)
                throw new ArgumentException("组成面的点集至少包含3个点");
            double area = 0;
            var tempPoints = points.ToList();
            // A closing point equal to the first is dropped so the last-to-first edge is not
            // counted twice. Equality is decided by ==, so a near-equal copy stays in the list.
            if (tempPoints.FirstOrDefault() == tempPoints.LastOrDefault()) tempPoints.RemoveAt(tempPoints.Count - 1);
            for (int i = 0; i < tempPoints.Count; i++)
            {
                XYZ p1 = tempPoints[i];
                XYZ p2 = tempPoints[(i + 1) % tempPoints.Count];
                // Nearly coincident neighbours add nothing, so they are skipped.
                if (p1.IsAlmostEqualTo(p2)) continue;
                // Z is ignored, so the area is that of the projection onto the XY plane. The
                // square (0,0),(1,0),(1,1),(0,1) sums 0+1+1+0 = 2, which halves to 1.
                area += (p1.X * p2.Y) - (p1.Y * p2.X);
            }
            area /= 2.0;
            // A positive signed area means counter-clockwise order in XY. Clockwise input is
            // reversed before RacGeometryHelper computes the normal, and the absolute area is
            // returned either way.
            normal = (area >= 0.0) ?
                RacGeometryHelper.GetPolygonNormal(points) : // 逆时针
                RacGeometryHelper.GetPolygonNormal(points.Reverse().ToList());
            return Math.Abs(area);
        }

        /// <summary>
        /// 循环边中以第一个端点为顶点的多边形面积
        /// </summary>
        /// <param name="edgeArray">循环边</param>
        /// <param name="normal">多边形的法向量</param>
        /// <returns></returns>
        public static double GetArea(IEdgeArray edgeArray, out XYZ normal)
        {
            // Because GetPolygon closes the list, three edges already give four points.
            IList<XYZ> points = GetPolygon(edgeArray);
            if (points == null || points.Count < 3)
                throw new ArgumentException("组成面的点集至少包含3个点");
            return GetPolygonArea(points, out normal);
        }

        /// <summary>
        /// 循环边中以第一个端点为顶点的多边形面积
        /// </summary>
        /// <param name="edgeArray">循环边</param>
        /// <returns></returns>
        public static double GetArea(IEdgeArray edgeArray)
        {
            IList<XYZ> points = GetPolygon(edgeArray);
            if (points == null || points.Count < 3)
                throw new ArgumentException("组成面的点集至少包含3个点");
            XYZ normal;
            return GetPolygonArea(points, out normal);
        }

        /// <summary>
        /// 循环边中以第一个端点为顶点的多边形面积
        /// </summary>
        /// <param name="curveLoop">循环边</param>
        /// <returns></returns>
        public static double GetArea(ICurveLoop curveLoop)
        {
            IList<XYZ> points = GetPolygon(curveLoop);
            if (points == null || points.Count < 3)
                throw new ArgumentException("组成面的点集至少包含3个点");
            XYZ normal;
            return GetPolygonArea(points, out normal);
        }

        /// <summary>
        /// 循环边中的点集
        /// </summary>
        /// <param name="edgeArray">循环边</param>
        /// <returns></returns>
        public static IList<XYZ> GetPolygon(this IEdgeArray edgeArray)
        {
            if (edgeArray == null || edgeArray.IsEmpty || edgeArray.Size < 3)
                throw new ArgumentException(nameof(edgeArray));
            // Takes one start point per edge and then repeats the first point, so n edges give n +
            // 1 points.
            var points = Enumerable.Range(0, edgeArray.Size).Select(i => edgeArray.GetItem(i).AsCurve().GetEndPoint(0)).ToList();
            var p = points.FirstOrDefault();
            points.Add(p);
            return points;
        }

        /// <summary>
        /// 获取一个循环拉伸的曲线中的点集
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static IList<XYZ> GetPolygon(ICurveLoop curveLoop)
        {
            // Count() enumerates the loop once just for this check.
            if (curveLoop == null || curveLoop.Count() < 3)
                throw new ArgumentException(nameof(curveLoop));
            // Collects the start point of every curve, then adds the end of the last curve, which
            // closes the outline when the loop is closed.
            var points = (from curve in curveLoop
                select curve.GetEndPoint(0)).ToList();
            var endPoint = curveLoop.LastOrDefault()?.GetEndPoint(1);
            if (endPoint != null)
            {
                points.Add(endPoint);
            }
            else
            {
                var lastCurve = curveLoop.LastOrDefault();
                // The message names the element of the last curve's reference; it is empty when the
                // curve itself is null.
                throw new ArgumentNullException($"元素Id：{lastCurve?.Reference?.ElementId}投射出来的曲线为空");
            }


            return points;
        }
    }
}
