/*
 * Rebuilds a run of curves from scattered points and an existing curve. CreateCurves first passes
 * the points through SortPoints, which chains nearby points for each truncated X value and emits
 * the chains from high X to low. It then calls OrderPointsOnCurve, which orders the points lying
 * on the curve by parameter and inserts, after each pair, the end point of an arc built from the
 * farthest off-curve point. Finally, CreateCurves turns consecutive point pairs into a curve and
 * its reverse. CreateNewArcBaseOnBigArc, GetDirctionAtPoint and CutCurveByLength are geometric
 * helpers, and ModelInstanceSet<T> wraps a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service
{
    public static partial class ComponentLayoutUtils
    {
        /// <summary>
        /// 创建新的弧， 使用给出的两个点，确定一个半径比原半径大的弧
        /// </summary>
        /// <param name="p1">弧的起点</param>
        /// <param name="p2">弧的终点</param>
        /// <param name="curveArc">已有弧</param>
        /// <returns>新弧</returns>
        public static IArc CreateNewArcBaseOnBigArc(XYZ p1, XYZ p2, IArc curveArc)
        {
            // Both candidate arcs pass through p1, p2 and a third point on the bisector of the
            // directions from the old centre. Example: with centre (0,0,0), radius 10, p1 (3,0,0)
            // and p2 (0,4,0), smallRadius is 3 and smallCenter is (3,0,0). maxPoint is then
            // (6,8,0) at distance 10, and middlePointShared is (4.8,2.4,0) at about 5.37. Since 10
            // is not less than 5.37, the arc is drawn through maxPoint.
            var bigArc = curveArc;
            var center = bigArc.Center;
            var bigRadius = bigArc.Radius;

            var p1CenterVector = p1 - center;
            var p2CenterVector = p2 - center;

            var smallRadius = p1.DistanceTo(center) < p2.DistanceTo(center) ? p1.DistanceTo(center) :
                              p2.DistanceTo(center);

            // bigRadius / bigRadius is 1 for any nonzero radius, so smallCenter lies smallRadius
            // along the direction from the centre to p1. For a zero radius the factor is NaN.
            var smallCenter = center + p1CenterVector.Normalize().Value.Multiply(bigRadius / bigRadius *
                              ( smallRadius) );

            // When p1 and p2 coincide, the unnormalized vector to p1 is scaled, so maxPoint ends
            // up |p1 − centre| × bigRadius from the centre. Otherwise it lies on the old circle
            // along the bisector.
            var maxPoint = center + (p1.IsAlmostEqualTo(p2) ? p1CenterVector : (p1CenterVector + p2CenterVector)
                           .Normalize().Value).Multiply(bigRadius / bigRadius * (bigRadius));

            var middlePointShared = smallCenter + (p1.IsAlmostEqualTo(p2) ? p1CenterVector : (p1CenterVector +
                                    p2CenterVector).Normalize().Value).Multiply(bigRadius / bigRadius * smallRadius);

            var newArc = GeometryExtension.CreateArc(p1, p2, middlePointShared);

            var newArcCenter = smallCenter;

            //为了让弧朝外，必须有此判断，否则弧有可能朝向里面, 见通用构件->弧窗
            newArc = center.DistanceTo(maxPoint) <
                     center.DistanceTo(middlePointShared) ? newArc :
                     GeometryExtension.CreateArc(p1, p2, maxPoint);

            return newArc;
        }

        /// <summary>
        ///  根据差开点创建曲线集合
        /// </summary>
        public static IList<ICurve> CreateCurves(IList<XYZ> curves, ICurve ownCurve)
        {
            //通过已有曲线以及差开点，重建曲线
            IList<XYZ> allPoints = new List<XYZ>(curves);

            //对现有点按照一定算法进行排序
            allPoints = SortPoints(allPoints);

            //将所有点（排序过的）按照是否属于已有曲线进行分解，创建新的曲线
            var orderedPoints = OrderPointsOnCurve(allPoints, ownCurve);

            // The result holds, for each point pair, the curve and its reverse, with a null entry
            // between successive pairs. Two pairs give [c0, r0, null, c1, r1], and no points give
            // an empty list.
            var result = new List<ICurve>();

            for(int i = 0, j = orderedPoints.Count; i < j; i += 2)
            {
                ICurve line;
                var p1 = orderedPoints[i];
                // For an odd count the last pair wraps around. With 5 points the pairs are (0,1),
                // (2,3) and (4,0). Because i = 4 differs from j − 2 = 3, a null also follows that
                // last pair.
                var p2 = orderedPoints[(i + 1) % orderedPoints.Count];

                if(ownCurve.IsBounded)
                {
                    // A bounded curve is reused whole rather than trimmed to p1 and p2. The pair
                    // only decides whether CutCurveByLength is applied: it is applied when both
                    // points are nearer than half the length to its start, or both are farther.
                    line = ownCurve;

                    //调整line的Start点和End点
                    if((line.GetEndPoint(0).DistanceTo(p1) > ownCurve.Length / 2 &&
                        line.GetEndPoint(0).DistanceTo(p2) > ownCurve.Length / 2) ||
                      (line.GetEndPoint(0).DistanceTo(p1) < ownCurve.Length / 2 &&
                        line.GetEndPoint(0).DistanceTo(p2) < ownCurve.Length / 2))
                    {
                        // With the full length as subLength, the result is either the same object
                        // after Flip or a new curve bounded between parameters 0 and Length.
                        line = CutCurveByLength(line, line.Length);
                    }
                }
                else
                {
                    // An unbounded curve is cut to the segment between the pair's two points.
                    line = ownCurve.CreateNewBoundedCurve(p1, p2, false);
                }

                result.Add(line);
                // CreateReversed is bound at run time through dynamic, so it must exist on the
                // runtime type of line.
                result.Add((line as dynamic).CreateReversed());

                if(i != j - 2)
                {
                    result.Add(null);
                }
            }

            return result;
        }

        /// <summary>
        /// Each point is first keyed by its truncated coordinates, X + 1e7·Y + 1e14·Z, and any key
        /// shared by two or more points drops all of them. For example, (1.2, 3, 0) and (1.7, 3, 0)
        /// both key to 30000001 and both vanish. The survivors are grouped by truncated X in
        /// ascending order, and each group is grown into a chain of neighbours.
        /// </summary>
        private static IList<XYZ> SortPoints(IList<XYZ> args)
        {
            //排序顶点
            var points = args.Select(point => new {
                                              Point = point,
                                              Team = (int)point.X + ((int)point.Y * 1E7) + ((int)point.Z * 1E14)
                                          })
                             .GroupBy(point => point.Team)
                             .Where(pointGroup => pointGroup.Count() == 1)
                             .Select(pointGroup => pointGroup.Select(it => it.Point).First())
                             .Select(point => new {
                                                   Point = point,
                                                   Team = ((int)point.X)
                                               })
                             .OrderBy(point => point.Team);

            //紧密挨着的点要按段排序
            var groups = points.GroupBy(it => it.Team);

            var result = new LinkedList<XYZ>();

            //存储点线段集合
            var pointsGroup = new Dictionary<double, LinkedList<XYZ>>();

            //已经归类完的点
            var over = new List<XYZ>();

            foreach(var group in groups)
            {
                // Holds the chain for this X group. Neighbours are prepended as they are found,
                // the group's own points are appended, and over marks every point once it has
                // joined any chain.
                var pointBuffer = new LinkedList<XYZ>();

                foreach(var point in group.Select(it => it.Point))
                {
                    // A point already pulled into an earlier chain as a neighbour is not taken
                    // again.
                    if(over.Contains(point))
                    {
                        continue;
                    }

                    if(pointBuffer.Count > 0)
                    {
                        // The neighbour search covers all surviving points, not only this group. A
                        // candidate must be unused and between 100 and 5000 units from the chain's
                        // first point. In the score, 1 unit of Y weighs as much as 1000 of X. From
                        // (0,0), the candidate (2000,0) scores 2000 while (200,5) scores 5200, so
                        // (2000,0) wins.
                        var tmpPoint = pointBuffer.First.Value;

                        //稀拙相连的点，意为点的连接，X轴越不相等，Y轴越相等
                        var closePoint =
                            (dynamic)(from onlyPoint in
                                          points.Where(it => !it.Point.IsAlmostEqualTo(tmpPoint)).Select(it => it.Point)
                                      where onlyPoint.DistanceTo(tmpPoint) < 5000
                                      where onlyPoint.DistanceTo(tmpPoint) > 100
                                      where !over.Contains(onlyPoint)
                                      orderby Math.Abs(tmpPoint.X - onlyPoint.X) + (1000 * Math.Abs(tmpPoint.Y - onlyPoint.Y))
                                      select onlyPoint).FirstOrDefault();

                        // The walk continues while a candidate exists. It also stops once point
                        // itself has been chosen as a candidate, because that puts point in over.
                        while(closePoint != null && !over.Contains(point))
                        {
                            pointBuffer.AddFirst(closePoint);
                            over.Add(closePoint);

                            // The next search starts from point when the new neighbour is nearer
                            // to the chain's first point than point is; otherwise it starts again
                            // from that first point. Members already in the chain are excluded
                            // from the next search.
                            var nextPoint = closePoint.DistanceTo(tmpPoint) < ((dynamic)point).DistanceTo(tmpPoint) ?
                                            point :
                                            tmpPoint;

                            //稀拙相连的点，意为点的连接，X轴越不相等，Y轴越相等
                            closePoint =
                                (dynamic)(from onlyPoint in
                                              points.Where(it => !it.Point.IsAlmostEqualTo(nextPoint))
                                                    .Select(it => it.Point)
                                          where onlyPoint.DistanceTo(nextPoint) < 5000
                                          where onlyPoint.DistanceTo(nextPoint) > 100
                                          where !pointBuffer.Contains(onlyPoint)
                                          where !over.Contains(onlyPoint)
                                          orderby Math.Abs(nextPoint.X - onlyPoint.X) +
                                                  (1000 * Math.Abs(nextPoint.Y - onlyPoint.Y))
                                          select onlyPoint).FirstOrDefault();
                        }
                    }

                    // The group's own point goes after any neighbours prepended for it, and is
                    // then marked as used.
                    pointBuffer.AddLast(point);
                    over.Add(point);
                }

                //去掉两端疑似为补偿偏移线条的点
                while(pointBuffer.Count > 2 && pointBuffer.Last.Value.DistanceTo(pointBuffer.First.Value) < 500)
                {
                    // Example: a 4-point chain whose ends are 300 apart loses both ends in one
                    // step and keeps the middle 2. A chain of 2 or fewer points is never trimmed.
                    pointBuffer.RemoveFirst();
                    pointBuffer.RemoveLast();
                }

                // Keys are distinct truncated X values, so Add never meets a duplicate key.
                pointsGroup.Add(group.Key, pointBuffer);
            }

            //取出剩余散点，按X轴升序排列
            var onlyPoints = points.Where(point => !over.Contains(point.Point));
            // cx tracks the position of item within orderedGroups, so orderedGroups[cx + 1] is the
            // chain that follows it.
            var cx = 0;

            foreach(var pointOnly in onlyPoints)
            {
                result.AddLast(pointOnly.Point);
            }

            //从大到小
            var orderedGroups = pointsGroup.OrderByDescending(it => it.Key).ToList();
            foreach(var item in orderedGroups)
            {
                foreach(var point in item.Value)
                {
                    result.AddLast(point);
                }

                // The next chain is taken in the same descending order as this loop. A
                // bridging pair is added when the next chain's last point lies within 5000 units
                // of this chain's first point.
                if(cx + 1 != pointsGroup.Count && item.Value.Count > 0 &&
                   orderedGroups[cx + 1].Value.Count > 0 &&
                   orderedGroups[cx + 1].Value.Last.Value.DistanceTo(item.Value.First.Value) < 5000)
                {
                    // The bridge appends copies of two existing points, so these points appear
                    // twice in the result.
                    result.AddLast(orderedGroups[cx + 1].Value.First.Value);
                    result.AddLast(item.Value.Last.Value);
                }
                ++cx;
            }
            return result.ToList(); //返回排序好的点线段集合
        }

        /// <summary>
        /// 对点线段进行属于和不属于曲线的分类，返回升序并且属于的和不属于相衔接
        /// </summary>
        public static IList<XYZ> OrderPointsOnCurve(IList<XYZ> points, ICurve curve)
        {
            // Points almost equal to the origin are dropped before classification. onlyPoints and
            // others are deferred queries, evaluated again each time they are enumerated; others
            // is enumerated once for each pair below.
            var pointsWithD = points.Where(it => !it.IsAlmostEqualTo(XYZ.Zero));

            var onlyPoints = pointsWithD.Where(point => curve.Distance(point).IsAlmostEqualTo(0));

            var others = pointsWithD.Where(point => !curve.Distance(point).IsAlmostEqualTo(0));

            var dic = new LinkedList<KeyValuePair<double, XYZ>>();

            foreach(var point in onlyPoints)
            {
                // Each on-curve point is replaced by its projection, keyed by its curve parameter.
                dic.AddLast(new KeyValuePair<double, XYZ>(curve.Project(point).Parameter, curve.Project(point).XYZPoint));
            }

            var result = dic.OrderBy(it => it.Key).Select(it => it.Value);

            var dic2 = new LinkedList<KeyValuePair<double, XYZ>>();

            foreach(var point in result)
            {
                // Points for which isLast2Points holds are keyed by Length minus their parameter
                // instead. On a curve of length 10, parameter 8 gets key 2 and sorts before
                // parameter 3.
                dic2.AddLast(new KeyValuePair<double, XYZ>(isLast2Points(point, curve) ?
                                                           curve.Length - curve.Project(point).Parameter :
                                                           curve.Project(point).Parameter,
                                                           curve.Project(point).XYZPoint));
            }

            // Materialised as a list because arc end points are inserted into it during the loop.
            var result2 = dic2.OrderBy(it => it.Key).Select(it => it.Value).ToList();

            dynamic line = curve;

            //由小到大进行桥接
            for(int i = 1, j = result2.Count; i < j; i += 2)
            {
                // Each pass takes the on-curve pair at i − 1 and i and inserts one arc end point
                // after it. [a, b, c, d] becomes [a, b, e, c, d] at i = 1. i then moves to 4,
                // where the pair (c, d) gets f at index 5, giving [a, b, e, c, d, f].
                IArc arc;

                if(!curve.IsBounded)
                {
                    // For an unbounded curve, off-curve points are measured against the segment
                    // between the pair rather than against the whole curve.
                    var tmpCurve = curve.CreateNewBoundedCurve(result2[i - 1], result2[i], false);

                    // From the off-curve points that IsAlmostEqualDefaultPrecise does not reject,
                    // the one farthest from a cut of line at its projected parameter is chosen.
                    // That distance offsets the segment along curve.Normal, and the offset is
                    // passed with the pair to BuildingCoderUtilities.CreateNewArcBaseOnBigArc.
                    // First throws InvalidOperationException when no point remains.
                    arc = others.Select(point => new {
                                                         Point = point,
                                                         Distance = tmpCurve.Distance(point)
                                                     })
                                .Where(it => !it.Distance.IsAlmostEqualDefaultPrecise())
                                //保证此点不属于线上的另一个点
                                .Select(it => new {
                                                      Point = it.Point,
                                                      Distance = CutCurveByLength(line, tmpCurve
                                                                                .Project(it.Point)
                                                                                .Parameter).Distance(
                                                                 tmpCurve.Project(it.Point).XYZPoint)
                                                  })
                                .OrderByDescending(it => it.Distance)
                                .Select(it => new {
                                                      Point = it.Point,
                                                      Curve = BuildingCoderUtilities.CreateNewArcBaseOnBigArc(
                                                              result2[i - 1], result2[i],
                                                              tmpCurve.CreateOffset(it.Distance, curve.Normal) as IArc)
                                                  })
                                .Select(it => it.Curve)
                                .First();
                }
                else
                {
                    // The same selection as above, but measured against the bounded curve itself.
                    arc = others.Select(point => new {
                                                         Point = point,
                                                         Distance = curve.Distance(point)
                                                     })
                                .Where(it => !it.Distance.IsAlmostEqualDefaultPrecise())

                                //保证此点不属于线上的另一个点
                                .Select(it => new {
                                                      Point = it.Point,
                                                      Distance = CutCurveByLength(line, curve.Project(it.Point).Parameter)
                                                                .Distance(curve.Project(it.Point).XYZPoint)
                                                  })
                                .OrderByDescending(it => it.Distance)
                                .Select(it => new {
                                                      Point = it.Point,
                                                      Curve = BuildingCoderUtilities.CreateNewArcBaseOnBigArc(
                                                              result2[i - 1], result2[i],
                                                              curve.CreateOffset(it.Distance, curve.Normal) as IArc)
                                                  })
                                .Select(it => it.Curve)
                                .First();
                }
                // The arc's end point, GetEndPoint(1), becomes the element right after the pair.
                result2.Insert(i + 1, arc.GetEndPoint(1));
                // Step past the inserted point and extend the bound to cover it.
                i += 1;
                ++j;
            }

            return result2;
        }

        /// <summary>
        /// 获取垂吊线束点的法线方向
        /// </summary>
        public static XYZ GetDirctionAtPoint(ICurve curve, XYZ point)
        {
            var parameter = curve.Project(point).Parameter;

            // Rotating the tangent in the curve's plane by 90 degrees
            // gives the direction returned for the point.
            var radian = Math.PI;

            // The tangent is the first derivative's BasisX at the parameter of the point's
            // projection, so a point off the curve gets the direction at its projected position.
            // radian − π/2 evaluates to π/2.
            var perpendicularDirection = BuildingCoderUtilities.RotateOnPlane(curve.ComputeDerivatives(parameter, false)
                                         .BasisX.Normalize().ToXYZ(), curve.Normal, radian - Math.PI / 2);

            return perpendicularDirection;
        }

        /// <summary>
        /// 根据长度切断曲线
        /// </summary>
        private static ICurve CutCurveByLength(dynamic curve, double subLength)
        {
            // curve is dynamic, so these members bind at run time. If BasisX at subLength compares
            // equal to a new zero vector under XYZ's == operator, the same object is returned
            // after Flip. Otherwise the result is a new curve bounded between parameters 0 and
            // subLength.
            if(curve.ComputeDerivatives(subLength, false).BasisX == new XYZ(0, 0, 0))
            {
                curve.Flip();
                return curve;
            }

            return curve.CreateNewBoundedCurve(0, subLength);
        }
    }

    /// <summary>
    /// Wraps a list created by the constructor. GetItem indexes it directly, so an index outside 0
    /// to Size − 1 throws ArgumentOutOfRangeException from List&lt;T&gt;.
    /// </summary>
    public class ModelInstanceSet<T> where T : class
    {
        private IList<T> items;

        public ModelInstanceSet()
        {
            items = new List<T>();
        }

        public int Size
        {
            get
            {
                return items.Count;
            }
        }

        public T GetItem(int index)
        {
            return items[index];
        }

        /// <summary>
        /// items is assigned only by the constructor, so after construction IsEmpty is the same as
        /// Size == 0.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return items == null || items.Count == 0;
            }
        }

        public void AddItem(T item)
        {
            items.Add(item);
        }
    }
}
