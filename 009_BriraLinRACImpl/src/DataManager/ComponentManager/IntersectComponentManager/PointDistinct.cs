/*
 * Equality comparer that treats two points as equal when the distance between them is below 1E-12.
 */
using System;
using System.Collections.Generic;

using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager.IntersectComponentManager
{
    public class PointDistinct : IEqualityComparer<XYZ>
    {
        public bool Equals(XYZ point, XYZ other)
        {
            double d = point.DistanceTo(other);
            return IsWithinTolerance(d, 0D, 1E-12D);
        }

        public int GetHashCode(XYZ point)
        {
            // Truncating toward zero puts (0.3, 1.8, -0.7) in bucket (0, 1, 0); int.GetHashCode
            // returns the value itself, so that hash is 0.
            var xValue = (int)point.X;
            var yValue = (int)point.Y;
            var zValue = (int)point.Z;

            var code = xValue.GetHashCode()*yValue.GetHashCode()*zValue.GetHashCode();

            return code; }
        internal static bool IsWithinTolerance(double a, double b, double r)
        {
            return Math.Abs(a - b) < r;
        }
    }

}
