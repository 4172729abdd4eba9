/*
 * Ends line members at the face of the elements they meet instead of at their centre, and splits
 * the active view's model lines at the faces of crossing elements. GetLimitTransform moves the
 * origin of the base class's limit. BreakLocationCurve turns each line's view box into a solid,
 * keeps candidates whose solid overlaps it, and takes points where a candidate solid crosses a
 * polyline from that box. When the box has no height, the box's own polyline is used and every
 * crossing point is kept.
 */
namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands {
    using System;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using BriraLin.Framework;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ModelImprove.ViewModels;

    /// <summary>
    /// 线状构件转柱（边）
    /// </summary>
    public abstract class LineComponentToColumnSide : LineComponentToColumn {
        /// <summary>
        /// A line member ends at the side of the crossing element it meets: the element's centre
        /// moved toward the member by half the element's extent along the member.
        /// </summary>
        protected override Transform GetLimitTransform(Element lineElement, Element zhuElement) {
            Transform limit = base.GetLimitTransform(lineElement, zhuElement);
            // A null limit from the base class is passed through unchanged.
            if (limit == null) {
                return null;
            }
            Curve curve = lineElement.GetLocationCurve();
            BoundingBoxXYZ box = zhuElement.get_BoundingBox(null);
            XYZ direction = (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
            XYZ centre = limit.Origin;
            XYZ nearEnd = curve.GetEndPoint(0).DistanceTo(centre) <= curve.GetEndPoint(1).DistanceTo(centre) ? curve.GetEndPoint(0) : curve.GetEndPoint(1);
            // The sign test decides which way is outward. For a member from (0,0) to (10,0) with
            // the centre at (10,0), the near end is (10,0) and the midpoint is (5,0). The dot
            // product is 5, which is not negative, so outward is (-1,0,0), pointing from the
            // element's centre back along the member.
            XYZ outward = (nearEnd - curve.Evaluate(0.5, true)).DotProduct(direction) >= 0 ? direction.Negate() : direction;
            // Only the X and Y extents of the box count, weighted by the outward direction, and Z
            // is ignored. For a box 2 wide in X and 4 in Y, outward (-1,0,0) gives (1*2 + 0*4)/2 =
            // 1, so the origin in the example above moves from (10,0) to (9,0).
            double half = (Math.Abs(outward.X) * (box.Max.X - box.Min.X) + Math.Abs(outward.Y) * (box.Max.Y - box.Min.Y)) / 2;
            // The transform returned by the base class is changed in place and then returned.
            limit.Origin = centre + outward * half;
            return limit;
        }

        /// <summary>
        /// 打断定位线
        /// </summary>
        protected override void BreakLocationCurve() {
            var curveElements = new FilteredElementCollector(this.RvtDocument)
                .WherePasses(new ElementClassFilter(typeof(CurveElement)))
                .WherePasses(new ElementOwnerViewFilter(this.ActiveView.Id))
                .Cast<CurveElement>()
                .ToList();
            foreach (var curveElement in curveElements) {
                var bbox = curveElement.get_BoundingBox(this.ActiveView);
                // A box whose top and bottom Z are equal gives no outer solid. In that case
                // outSolid stays null, and the box's own polyline stands in for outLine later.
                var outSolid = bbox.Max.Z.Equals(bbox.Min.Z) ? null : this.GetSolid(bbox.ToSolid());
                var outLine = outSolid.IsNull() ? null : outSolid.ToPolyLine();
                // Candidates are the elements of the intersecting component types whose box meets
                // this line's view box.
                var intersectElements = new FilteredElementCollector(this.RvtDocument)
                    .WherePasses(new BoundingBoxIntersectsFilter(bbox.ToOutline()))
                    .WherePasses(new ElementMulticlassFilter(this.IntersectsComponentTypes.Select(c => c.Key()).ToList()))
                    .Cast<Element>()
                    .Select(el => el.ToComponent())
                    .ToList();
                var line = (this.RvtDocument.FindElement(curveElement.Id) as CurveElement).GeometryCurve as Line;
                var points = intersectElements
                    .SelectMany(component => {
                        var element = component.ToElement(this.RvtDocument);
                        var geometry = element.get_Geometry(new Options());
                        Solid solid;
                        // An element whose geometry gives no solid adds no points.
                        if (!geometry.ToSolid(out solid)) {
                            return Enumerable.Empty<XYZ>();
                        }
                        var inSolid = this.GetSolid(geometry);
                        if (inSolid.IsNull()) {
                            return Enumerable.Empty<XYZ>();
                        }
                        // When there is an outer solid, the candidate must overlap it in volume,
                        // and an empty intersection rejects the candidate.
                        if (!outSolid.IsNull()) {
                            var intersection = outSolid.IntersectDispose(inSolid);
                            if (intersection.IsNull()) {
                                return Enumerable.Empty<XYZ>();
                            }
                        }
                        // The candidate solid is intersected with the outer polyline, or with the
                        // box polyline in the flat case. Only the first resulting segment is used
                        // for points.
                        var intersectData = this.GetSolidCurveIntersection(inSolid, outLine ?? bbox.ToPolyLine());
                        if (intersectData.IsNull() || intersectData.SegmentCount == 0) {
                            return Enumerable.Empty<XYZ>();
                        }
                        var points2 = this.GetGeometryCurvePoints(intersectData.GetCurveSegment(0));
                        // In the flat case every point on that segment is kept without the
                        // boundary check below.
                        if (outSolid.IsNull()) {
                            return points2;
                        }
                        // keepAllPoints is true when the member's box solid volume, divided by the view
                        // scale, equals the member solid volume; then all points are kept.
                        var keepAllPoints = ((this.GetSolid(element.get_BoundingBox(this.ActiveView).ToSolid()) ?? inSolid).Volume / this.ActiveView.Scale).Equals(inSolid.Volume);
                        // For each of X, Y and Z, short probe lines start at the box's min corner
                        // (along the axis) and max corner (against it). Their intersection
                        // parameters on the member line are the boundary parameters that the
                        // points are matched against.
                        var list = new XYZ[] { new XYZ(1.0, 0.0, 0.0), new XYZ(0.0, 1.0, 0.0), new XYZ(0.0, 0.0, 1.0) }.Select(axis => {
                            double minParameter = this.GetSimpleCurveIntersect(Line.CreateBound(bbox.Min, bbox.Min.Add(axis)), line);
                            double maxParameter = this.GetSimpleCurveIntersect(Line.CreateBound(bbox.Max, bbox.Max.Add(axis.Negate())), line);
                            return new { minParameter, maxParameter };
                        });
                        // Without keepAllPoints, a point is kept only if its parameter on the line
                        // matches a boundary parameter for any axis, within the short curve tolerance.
                        return points2.Where(p => keepAllPoints || list.Any(bound => {
                            var parameter = line.Project(p).Parameter;
                            var tolerance = this.RvtDocument.Application.ShortCurveTolerance;
                            return Math.Abs(parameter - bound.minParameter) < tolerance || Math.Abs(bound.maxParameter - parameter) < tolerance;
                        }));
                    })
                    .Distinct()
                    .ToList();
                if (points.Any()) {
                    curveElement.BreakCurve(points);
                }
            }
        }
    }
}
