/*
 * Splits the model lines owned by the active view wherever they cross elements of the configured
 * intersecting component types, for the centre variant of the line-to-column command. A
 * bounding-box filter finds candidate elements cheaply, then GetGeometryElementCurveIntersects
 * from the base class gives the exact crossing points on the line.
 */
namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands {
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using BriraLin.Framework;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ModelImprove.ViewModels;

    /// <summary>
    /// 线状构件转柱（中心）
    /// </summary>
    public abstract class LineComponentToColumnCenter : LineComponentToColumn {
        /// <summary>
        /// 打断定位线
        /// </summary>
        protected override void BreakLocationCurve() {
            var curveElements = new FilteredElementCollector(this.RvtDocument)
                .WherePasses(new ElementClassFilter(typeof(CurveElement)))
                .WherePasses(new ElementOwnerViewFilter(this.ActiveView.Id))
                .Cast<CurveElement>()
                .ToList();
            var intersectTypes = this.IntersectsComponentTypes
                .Select(c => c.Key())
                .ToList();
            foreach (var curveElement in curveElements) {
                // The box filter is only a coarse pass on the curve's view box, so an element
                // found here may still miss the line and then yields no points.
                var intersectElements = new FilteredElementCollector(this.RvtDocument)
                    .WherePasses(new BoundingBoxIntersectsFilter(curveElement.get_BoundingBox(this.ActiveView).ToOutline()))
                    .WherePasses(new ElementMulticlassFilter(intersectTypes))
                    .Cast<Element>()
                    .Select(el => el.ToComponent())
                    .ToList();
                var line = (this.RvtDocument.FindElement(curveElement.Id) as CurveElement).GeometryCurve as Line;
                // Crossings that coincide with either end of the line are dropped, so an element
                // that only touches the line at an end does not cause a break at an existing
                // endpoint.
                var points = intersectElements
                    .Select(el => this.GetGeometryElementCurveIntersects(el.ToElement(this.RvtDocument), line))
                    .SelectMany(p => p.Where(origin => !origin.IsAlmostEqualTo(line.GetEndPoint(0)) && !origin.IsAlmostEqualTo(line.GetEndPoint(1))))
                    .ToList();
                // Only lines with at least one interior crossing are broken.
                if (points.Any()) {
                    curveElement.BreakCurve(points);
                }
            }
        }
    }
}
