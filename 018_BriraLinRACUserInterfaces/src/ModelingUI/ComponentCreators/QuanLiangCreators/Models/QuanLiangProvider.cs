/*
 * Computes beam layout geometry from a container instance, as a shared MEF export built on
 * BaseCommonProvider's geometry helpers. The two layout-curve queries gather sketch start points
 * at a given height and keep the sketch base curves whose end point lands on one of those points.
 * They differ only in the offset they pass. Broken curves are clipped from the bottom curves of
 * neighbouring bounding elements near the container's facing end. GetLowestColumn scans the host
 * wall's columns for the smallest qualifying elevation.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models
{
    [Export(typeof(IQuanLiangProvider))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public partial class QuanLiangProvider : BaseCommonProvider, IQuanLiangProvider
    {
        public IList<ICurve> GetLayoutCurves(ModelInstance container, double thickMore, double thickLess, double height)
        {
            // Start points of the sketch curves that pass GetLocationElevation for this height;
            // these are the targets the base curves are matched against.
            IList<XYZ> tempList = (from element in container.GetSketchCurves()
                                   where GetLocationElevation(element, height)
                                   select GetSketchStartPoint(element)
                                ).ToList();
            // The offset is WallWidth + thickMore − thickLess; for example a wall width of 200,
            // thickMore 50 and thickLess 20 give 230. Only X and Y of each curve's end point are
            // compared (Z is ignored), and a curve is listed once for each point it matches.
            return (from curve in GetSketchBaseCurves(container, WallWidth(container) + thickMore - thickLess, container.ComponentWidth(), false)
                    from point in tempList
                    where CommonHelper.IsEqualDoubleFromFSW(curve.GetEndPoint(1).X, point.X, 1.0) &&
                          CommonHelper.IsEqualDoubleFromFSW(curve.GetEndPoint(1).Y, point.Y, 1.0)
                    select curve).ToList();
        }
        /// <summary>
        /// Works on a clone bounded from −halfWidth to its length and uses that clone's ends. The
        /// test reduces to halfThick − halfWidth ≠ 0: when they differ, two points each shifted
        /// inward along wallDir are returned; when they are equal, for example both 100, only the
        /// midpoint is returned.
        /// </summary>
        private IList<XYZ> GetLayoutPoints(ICurve curve, XYZ wallDir, double halfThick, double halfWidth)
        {
            double inwardShift = 0d;
            ICurve curveClone = curve.Clone();
            curveClone.MakeBound(-halfWidth, curveClone.Length);
            XYZ startPoint = curveClone.GetEndPoint(0);
            XYZ endPoint = curveClone.GetEndPoint(1);
            IList<XYZ> result;
            if (!CommonHelper.IsEqualDoubleFromFSW(halfWidth + halfThick - 2.0 * halfWidth, 0.0, 1.0))
            {
                // inwardShift is the gap between the length and its cut value with one digit kept, so a
                // length of 1234.56 gives a shift of about 0.06 inward from each end.
                inwardShift = Math.Abs(curveClone.Length - CommonHelper.EnsureAndCutDouble(curveClone.Length, 1));
                result = new List<XYZ>
                {
                    startPoint.Add(wallDir.Normalize().Multiply(inwardShift)),
                    endPoint.Subtract(wallDir.Normalize().Multiply(inwardShift))
                };
            }
            else
            {
                result = new List<XYZ>
                {
                    startPoint.MiddlePoint(endPoint)
                };
            }
            return result;
        }
        public IList<ICurve> GetBrokenLayoutCurves(ModelInstance container, double thickMore, double thickLess)
        {
            // When there are no bounding elements, the result is an empty list rather than null.
            var boundingElems = GetExtendBoundingElems(container, thickMore, thickLess);
            var results = new List<ICurve>();
            if (boundingElems.Count > 0)
            {
                XYZ centerPointOfContainer = this.GetCenterPointOfContainer(container);
                var alongWallDir = DoorLayoutRefUtil.GetAlongWallDir(container);
                foreach (var column in boundingElems)
                {
                    XYZ bottomCurveCenterPoint = GetCenterPointOfContainer(column);
                    // The sign of the dot product tells which side of the container's centre the
                    // element lies on. A positive value picks the end along the wall direction;
                    // zero or negative picks the opposite end. Each end is half the ComponentWidth
                    // from the centre, for example 500 for a width of 1000.
                    var r = alongWallDir.ToVector().DotProduct(bottomCurveCenterPoint.Subtract(centerPointOfContainer).ToVector());
                    XYZ point = r > 0 ? centerPointOfContainer.Add(alongWallDir.Multiply((container.ComponentWidth() / 2.0))) : centerPointOfContainer.Add(alongWallDir.Negate().Multiply((container.ComponentWidth() / 2.0)));

                    ICurve bottomCurve = GetBottomCurveOfContainer(column);
                    if (bottomCurve != null)
                    {
                        // The search uses the width plus 160, so a width of 1000 searches with
                        // 1160.
                        IList<XYZ> curveIntersectionPoints = DoorLayoutRefUtil.GetCurveIntersectionPoints(bottomCurve, point, container.ComponentWidth() + 160.0);
                        if (curveIntersectionPoints != null && curveIntersectionPoints.Count > 0)
                        {
                            ICurve brokenCurve = bottomCurve.Clone();
                            // The clone is bounded between the parameters of the first and last
                            // intersection points. Elements with no bottom curve, or with no
                            // intersections, add nothing to the results.
                            brokenCurve.MakeBound(CalculateParameter(bottomCurve, curveIntersectionPoints.First()), CalculateParameter(bottomCurve, curveIntersectionPoints.Last()));
                            results.Add(brokenCurve);
                        }
                    }
                }
            }
            return results;
        }

        public IList<ICurve> GetTopLayoutCurves(ModelInstance container, double thickMore, double thickLess, double height)
        {
            IList<XYZ> tempList = (from element in container.GetSketchCurves()
                                   where GetLocationElevation(element, height)
                                   select GetSketchStartPoint(element)
                                ).ToList();
            // Same matching as GetLayoutCurves, but the offset leaves out thickLess, so 200 + 50
            // gives 250.
            return (from curve in GetSketchBaseCurves(container, WallWidth(container) + thickMore, container.ComponentWidth(), false)
                    from point in tempList
                    where CommonHelper.IsEqualDoubleFromFSW(curve.GetEndPoint(1).X, point.X, 1.0) &&
                          CommonHelper.IsEqualDoubleFromFSW(curve.GetEndPoint(1).Y, point.Y, 1.0)
                    select curve).ToList();
        }

        /// <summary>
        /// Returns 0.0 when there is no host, when no column stands on the wall, or when no column
        /// passes the filters.
        /// </summary>
        public double GetLowestColumn(ModelInstance container)
        {
            double result = 0.0;
            if (container.GetHostId() != null)
            {
                ModelInstance hostElem = container.GetHost();
                var topFacePlane = GetTopFacePlane(hostElem);
                if (IsExistColumnOnWall(container))
                {
                    var columnInfoList = new List<ModelInstance>(GetColumnInfo(hostElem));
                    // Regular and structural columns are pooled into one list so both kinds
                    // compete for the lowest value.
                    columnInfoList.AddRange(GetStructuralColumnInfo(hostElem));
                    if (columnInfoList.Count > 0)
                    {
                        var lineCurve = DoorLayoutRefUtil.CreateLineCurve(hostElem.GetWallCenterline());
                        var sortedList = new SortedList<double, double>();
                        foreach (ModelInstance columnElem in columnInfoList)
                        {
                            if (DoorLayoutRefUtil.WhetherOnTwoSideOfWall(hostElem, columnElem))
                            {
                                // A null top-face plane excludes every column. Otherwise a column
                                // counts only if its centre, moved 120 along BottomDir, is more
                                // than 0.01 from the top face.
                                if (topFacePlane != null && topFacePlane.DistanceTo(GetCenterPointOfContainer(columnElem).Add(RevitRepository.BottomDir.Multiply(120.0))) > 0.01)
                                {
                                    for (int i = 0; i < hostElem.ComponentLength(); i++)
                                    {
                                        // The column centre must lie farther from the wall
                                        // centreline than half the wall width minus 10; a wall
                                        // width of 240 gives a threshold of 110.
                                        if (lineCurve.Distance(GetCenterPointOfContainer(columnElem)) > hostElem.ComponentWidth() / 2 - 10.0)
                                        {
                                            // The stored elevation is the column centre's Z minus
                                            // 120.
                                            CommonHelper.EnsureOrPush(sortedList, GetCenterPointOfContainer(columnElem).Z - 120.0);
                                        }
                                    }
                                }
                            }
                        }
                        if (sortedList.Count > 0)
                        {
                            // SortedList keeps its keys in ascending order, so the first key is
                            // the lowest elevation.
                            result = sortedList.First().Key;
                        }
                    }
                }
            }
            return result;
        }

    }
}
