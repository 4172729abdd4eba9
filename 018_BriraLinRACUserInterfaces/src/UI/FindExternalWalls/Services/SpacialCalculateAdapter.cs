using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.GeometryCalculator
{
    /// <summary>
    /// The plan geometry calculations of the spatial elements.
    /// </summary>
    public static class SpacialCalculateAdapter
    {
        private static readonly PlanGeometryCalculator calculator = new PlanGeometryCalculator();

        public static PlanGeometryCalculator GeometryCalculator
        {
            get { return calculator; }
        }
    }

    /// <summary>
    /// Points against closed loops of curves, in plan.
    /// </summary>
    public class PlanGeometryCalculator
    {
        /// <summary>
        /// Whether the point lies inside the loops the curves make, in plan: a point on one of the
        /// curves (within 1e-3), away from its ends, counts as inside, so a point on the boundary two
        /// rooms share is in both; any other point, a loop's corner too, by the even-odd rule (a ray
        /// from the point crosses their edges an odd number of times). Curves are taken by their
        /// tessellation, so arcs count by their chords.
        /// </summary>
        public bool IsPointInCurves(IList<ICurve> curves, XYZ point)
        {
            bool inside = false;
            foreach (ICurve curve in curves ?? new List<ICurve>())
            {
                IList<XYZ> points = curve.Tessellate().ToList();
                for (int i = 1; i < points.Count; i++)
                {
                    XYZ a = points[i - 1];
                    XYZ b = points[i];
                    if (PlanDistance(point, a, b) < 1e-3 && PlanDistance(point, curve.GetEndPoint(0), curve.GetEndPoint(0)) >= 1e-3
                        && PlanDistance(point, curve.GetEndPoint(1), curve.GetEndPoint(1)) >= 1e-3)
                    {
                        return true;
                    }
                    if ((a.Y > point.Y) != (b.Y > point.Y)
                        && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                    {
                        inside = !inside;
                    }
                }
            }
            return inside;
        }

        private static double PlanDistance(XYZ point, XYZ a, XYZ b)
        {
            XYZ ab = new XYZ(b.X - a.X, b.Y - a.Y, 0);
            XYZ ap = new XYZ(point.X - a.X, point.Y - a.Y, 0);
            double t = ab.IsZeroLength() ? 0 : Math.Max(0, Math.Min(1, ap.DotProduct(ab) / ab.DotProduct(ab)));
            return ap.Subtract(ab.Multiply(t)).GetLength();
        }
    }
}
