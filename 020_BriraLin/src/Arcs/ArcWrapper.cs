using System;
using Autodesk.Revit.DB;

namespace Arcs
{
    /// <summary>
    /// Registers the native Arc, its interface and this class as a set, so the converter can pick
    /// this wrapper for a native arc.
    /// </summary>
    [Mappings.WrapperMappingAttribute(typeof(Autodesk.Revit.DB.Arc), typeof(BriraLin.RvtWrapper.Core.DB.IArc), typeof(ArcWrapper))]
    internal class ArcWrapper : BriraLin.RvtWrapper.DB.Curve, BriraLin.RvtWrapper.Core.DB.IArc
    {
        #region Internal Functions
        /// <summary>
        /// 获取revit对应的Arc
        /// </summary>
        public new Autodesk.Revit.DB.Arc RvtArc
        {
            get
            {
                // The cast yields null if the held object is not an Arc, and then every member
                // below throws.
                return this.RvtAPIObject as Autodesk.Revit.DB.Arc;
            }
        }
    #endregion
    #region Public Functions
    /// <summary>
            /// Creates a arc object.
            /// </summary>
            /// <param name="point">The center of the arc.</param>
            /// <param name="radius">Arc radius.</param>
            /// <param name="xAxis">X axis for arc at center.</param>
            /// <param name="yAxis">Y axis for arc at center.</param>
            /// <param name="startAngle">Start angle relative to XAxis in radians.</param>
            /// <param name="endAngle">End angle relative to XAxis in radians.</param>
            /// <returns>Return new instance of BriraLin.RvtWrapper.Core.DB.IArc.</returns>
            ///  <remarks>
            /// XAxis and YYxis must be orthogonal. Angles are
            ///measured from XAxis. They must be in range [0, 2PI], where 0 corresponds to point on
            ///XAxis which is at a distance of radius from Center in positive direction of
            ///XAxis and PI/2 corresponds to point at distance of radius from Center in
            ///positive direction of YAxis.
            /// </remarks>
            public static BriraLin.RvtWrapper.Core.DB.IArc CreateFromCenter(object point, double radius, double startAngle, double endAngle, object xAxis, object yAxis)
        {
            // Each argument goes through the converter and an "as" cast, so an argument that does
            // not convert to a native XYZ reaches Arc.Create as null.
            var xYZ = BriraLin.RvtWrapper.Convert.getRevitObject(point) as Autodesk.Revit.DB.XYZ;
            var xYZ2 = BriraLin.RvtWrapper.Convert.getRevitObject(xAxis) as Autodesk.Revit.DB.XYZ;
            var xYZ3 = BriraLin.RvtWrapper.Convert.getRevitObject(yAxis) as Autodesk.Revit.DB.XYZ;
            // The native arc is wrapped again through the converter, so the returned object is
            // whatever wrapper is mapped for Arc.
            var coreObj = BriraLin.RvtWrapper.Convert.getWrapperObject(Autodesk.Revit.DB.Arc.Create(xYZ, radius, startAngle, endAngle, xYZ2, xYZ3)) as BriraLin.RvtWrapper.Core.DB.IArc;
            return coreObj;
        }

        /// <summary>
        /// Creates a arc object.
        /// </summary>
        /// <param name="p0">Start point of the arc.</param>
        /// <param name="p1">A point on the arc.</param>
        /// <param name="p2">End point of the arc.</param>
        /// <returns>Return new instance of BriraLin.RvtWrapper.Core.DB.IArc.</returns>
        public static BriraLin.RvtWrapper.Core.DB.IArc CreateFromThreePoints(object p0, object p1, object p2)
        {
            // The host takes the two ends first, then the point on the arc.
            var xYZ = BriraLin.RvtWrapper.Convert.getRevitObject(p0) as Autodesk.Revit.DB.XYZ;
            var xYZ2 = BriraLin.RvtWrapper.Convert.getRevitObject(p1) as Autodesk.Revit.DB.XYZ;
            var xYZ3 = BriraLin.RvtWrapper.Convert.getRevitObject(p2) as Autodesk.Revit.DB.XYZ;
            // If the converted wrapper does not implement IArc, the "as" cast returns null instead
            // of throwing.
            var coreObj = BriraLin.RvtWrapper.Convert.getWrapperObject(Autodesk.Revit.DB.Arc.Create(xYZ, xYZ3, xYZ2)) as BriraLin.RvtWrapper.Core.DB.IArc;
            return coreObj;
        }

        /// <summary>
        /// Returns the center of the circle (for circular arcs only).
        /// </summary>
        /// <returns>A point representing the center.</returns>
        /// <remarks>
        /// If the arc is not circular an empty XYZ will
        ///      be returned.
        /// </remarks>
        public BriraLin.RvtWrapper.Core.DB.XYZ Center
        {
            get
            {
                // A new wrapper is built on each read, so two reads do not return the same object.
                return BriraLin.RvtWrapper.Convert.getWrapperObject(this.RvtArc.Center) as BriraLin.RvtWrapper.Core.DB.XYZ;
            }
        }

        /// <summary>
        /// Returns the Normal of the curve at the start point.
        /// For an arc the normal will be a unit vector perpendicular to the plane containing the arc.
        /// </summary>
        public BriraLin.RvtWrapper.Core.DB.XYZ Normal
        {
            get
            {
                return BriraLin.RvtWrapper.Convert.getWrapperObject(this.RvtArc.Normal) as BriraLin.RvtWrapper.Core.DB.XYZ;
            }
        }

        /// <summary>
        /// Returns the radius of the circle (for circular arcs only).
        /// </summary>
        /// <returns>The radius of the arc.</returns>
        public double Radius
        {
            get
            {
                // Read straight from the native arc with no conversion, in the native model's
                // length units.
                return this.RvtArc.Radius;
            }
        }

        /// <summary>
        /// Returns the XAxisDirectionVector of the arc.
        /// </summary>
        /// <returns>An XYZ representing the XAxisDirectionVector.</returns>
        public BriraLin.RvtWrapper.Core.DB.XYZ XDirection
        {
            get
            {
                return BriraLin.RvtWrapper.Convert.getWrapperObject(this.RvtArc.XDirection) as BriraLin.RvtWrapper.Core.DB.XYZ;
            }
        }

        /// <summary>
        /// Returns the YAxisDirectionVector of the arc.
        /// </summary>
        /// <returns>An XYZ representing the YAxisDirectionVector.</returns>
        public BriraLin.RvtWrapper.Core.DB.XYZ YDirection
        {
            get
            {
                return BriraLin.RvtWrapper.Convert.getWrapperObject(this.RvtArc.YDirection) as BriraLin.RvtWrapper.Core.DB.XYZ;
            }
        }
    #endregion
    }
}
