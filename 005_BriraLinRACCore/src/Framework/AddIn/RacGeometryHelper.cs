using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.Framework.AddIn.Utilities
{
    public static class RacGeometryHelper
    {
        /// <summary>
        /// The unit normal of a planar polygon by Newell's method: it points to the side from which
        /// the points run counter-clockwise. Fewer than three points, or points on one line, give
        /// the zero vector.
        /// </summary>
        public static XYZ GetPolygonNormal(IList<XYZ> points)
        {
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ current = points[i];
                XYZ next = points[(i + 1) % points.Count];
                x += (current.Y - next.Y) * (current.Z + next.Z);
                y += (current.Z - next.Z) * (current.X + next.X);
                z += (current.X - next.X) * (current.Y + next.Y);
            }
            var normal = new XYZ(x, y, z);
            return normal.IsZeroLength() ? XYZ.Zero : normal.Normalize();
        }
    }
}
