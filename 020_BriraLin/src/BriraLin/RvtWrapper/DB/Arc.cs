/*
 * Wraps a Revit arc behind IArc. Each Create overload converts its wrapper arguments to Revit
 * values, calls the matching Revit factory and wraps the arc it returns. The properties convert
 * the arc's geometry back to wrapper types on every read.
 */
using BriraLin.RvtWrapper.Core.DB;
using RvtArc = Autodesk.Revit.DB.Arc;

namespace BriraLin.RvtWrapper.DB
{
    #region Class 'Arc' implementation

    [TypeMatcher(typeof(RvtArc), typeof(Core.DB.IArc), typeof(Arc))]
    internal class Arc : Curve, IArc
    {
        #region Class properties

        /// <summary>
        /// Casts the Revit object held by the Curve base, so it relies on the constructor having
        /// received a Revit Arc.
        /// </summary>
        public RvtArc RvtArc { get { return (RvtArc)RvtAPIObject; } }
        #endregion Class properties

        #region Constructing

        public Arc(RvtArc arc) : base(arc) {} 
        #endregion

        #region Class methods implementation

        public static IArc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            var arc = RvtArc.Create(center.ToRevitXYZ(), radius, startAngle, endAngle, xAxis.ToRevitXYZ(), yAxis.ToRevitXYZ());
            // A null result from Revit is passed back as null rather than wrapped, and the other
            // two overloads do the same.
            return arc == null ? null : new Arc(arc);
        }

        public static IArc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            var arc = RvtArc.Create(end0.ToRevitXYZ(), end1.ToRevitXYZ(), pointOnArc.ToRevitXYZ());
            return arc == null ? null : new Arc(arc);
        }

        public static IArc Create(Core.DB.IPlane plane, double radius, double startAngle, double endAngle)
        {
            // The plane must be this library's Plane class, because it is cast directly to reach
            // the Revit plane; any other IPlane implementation throws InvalidCastException.
            var arc = RvtArc.Create(((Plane)plane).RvtPlane, radius, startAngle, endAngle);
            return arc == null ? null : new Arc(arc);
        }
        #endregion Methods implementation

        #region Properties implementation

        public XYZ Center
        {
            get { return RvtArc.Center.ToXYZ(); }
        }

        public XYZ Normal
        {
            get { return RvtArc.Normal.ToXYZ(); }
        }

        public double Radius
        {
            get { return RvtArc.Radius; }
        }

        public XYZ XDirection
        {
            get { return RvtArc.XDirection.ToXYZ(); }
        }

        public XYZ YDirection
        {
            get { return RvtArc.YDirection.ToXYZ(); }
        }

        #endregion Properties implementation
    }
    #endregion
}
