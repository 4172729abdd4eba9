/*
 * Reads a wall's geometry for the columns that cut into it. QiangFace picks the largest top face,
 * and LeftCurve and RightCurve pick that face's edges running along the location line on either
 * side. TrustedCaoDao hands out the wall's own dictionary, so callers can add entries to it
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.QiangGeometries
{
    /// <summary>The wall as the columns cutting into it read it: its instance, its top face and side lines, the cuts met so far.</summary>
    public partial class QiangGeometry
    {
        private readonly IDictionary<ISolid, Tuple<double, double, BulgeMetopeMode>> trustedCaoDao = new Dictionary<ISolid, Tuple<double, double, BulgeMetopeMode>>();

        public ModelInstance QiangMainModelInstance
        {
            get { return CurrentModelInstance; }
        }

        public IDictionary<ISolid, Tuple<double, double, BulgeMetopeMode>> TrustedCaoDao
        {
            get { return trustedCaoDao; }
        }

        public IFace QiangFace
        {
            // Takes the largest top face by area. It is null when TopFaces is null or empty.
            get { return TopFaces == null ? null : TopFaces.OrderByDescending(f => f.Area).FirstOrDefault(); }
        }

        public ICurve LeftCurve
        {
            get { return SideLine(1.0); }
        }

        public ICurve RightCurve
        {
            get { return SideLine(-1.0); }
        }

        /// <summary>The top face's edge along the wall on the side (1: left of its location line, -1: right).</summary>
        private ICurve SideLine(double side)
        {
            var location = LocationCurve;
            var face = QiangFace;
            // Without a location line or a top face there is no side to measure, so the result is
            // null.
            if (location == null || face == null)
            {
                return null;
            }
            var start = location.GetEndPoint(0);
            var direction = CurveUtils.GetDirection(location);
            // The location direction turned a quarter counterclockwise in plan. For example,
            // (1,0,0) gives (0,1,0).
            var left = new XYZ(-direction.Y, direction.X, 0.0);
            // Keeps the edges parallel to the location line within the angle tolerance. They are
            // ranked by how far their midpoints sit left of the start, times the side. For edges
            // at y=+0.5 and y=-0.5, side 1 picks +0.5 and side -1 picks -0.5.
            return FaceUtils.FaceToCurveLoopList(face).SelectMany(l => l.Cast<ICurve>())
                .Where(c => Math.Abs(Math.Abs(CurveUtils.GetDirection(c).DotProduct(direction)) - 1.0) < GeometryUtils.AngleTolerance)
                .OrderByDescending(c => ((c.GetEndPoint(0) + c.GetEndPoint(1)).Multiply(0.5) - start).DotProduct(left) * side)
                .FirstOrDefault();
        }
    }
}
