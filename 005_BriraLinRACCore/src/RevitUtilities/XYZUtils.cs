/*
 * Static helpers over XYZ points: per-axis minimum, maximum and average of a point list, a
 * collinearity test, projection onto a plane, and an angle folded against a full turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    public static class XYZUtils
    {
        public static XYZ GetMinXYZ(IList<XYZ> c)
        {
            // Each axis is reduced independently, so the result need not be an input point. LINQ
            // Min throws on an empty list.
            return new XYZ(c.Select(w => w.X).Min(), c.Select(w => w.Y).Min(), c.Select(w => w.Z).Min());
        }

        public static XYZ GetMaxXYZ(IList<XYZ> c)
        {
            return new XYZ(c.Select(w => w.X).Max(), c.Select(w => w.Y).Max(), c.Select(w => w.Z).Max());
        }

        public static bool IsCollinear(XYZ c, XYZ e, XYZ f)
        {
            // The test uses the sine, so angles near both 0 and 180 degrees count as collinear.
            return Math.Abs(Math.Sin((e - c).AngleTo(f - c))) < 1e-6;
        }

        public static XYZ GetCenter(this IList<XYZ> c)
        {
            return new XYZ(c.Select(w => w.X).Average(), c.Select(w => w.Y).Average(), c.Select(w => w.Z).Average());
        }

        public static XYZ ProjectToPlane(this XYZ c, IPlane e)
        {
            XYZ xYZ = c - e.Origin;
            double distance = xYZ.DotProduct(e.Normal);
            XYZ projected = xYZ - (e.Normal * distance);
            return e.Origin + projected;
        }

        public static double MinAngleBetweenVector(this XYZ c, XYZ e)
        {
            return Math.Min(c.AngleTo(e), (360 * 2 * Math.PI) / 360 - c.AngleTo(e));
        }
    }
}
