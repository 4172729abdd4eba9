/*
 * Wraps a Revit NURBS spline so its control points, knots, weights and flags can be read and set
 * with wrapper types. Point lists are converted between wrapper and Revit XYZ by copying
 * coordinates, in both directions. Setters and the two factory methods check list sizes before
 * calling Revit, and throw ArgumentException when the sizes do not fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RvtWrapper.DB
{
    using Core.DB;

    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.NurbSpline), typeof(Core.DB.INurbSpline), typeof(NurbSpline))]
    public partial class NurbSpline : 
        Curve, 
        INurbSpline
    {
        public NurbSpline(Autodesk.Revit.DB.NurbSpline nurbSpline)
            : base(nurbSpline)
        {
        }

        protected NurbSpline()
        {
        }

        /// <summary>
        /// Each property fetches the Revit spline through this cast, so the wrapper keeps no spline
        /// state of its own.
        /// </summary>
        internal Autodesk.Revit.DB.NurbSpline GetRevitNurbSpline()
        {
            return (Autodesk.Revit.DB.NurbSpline)RevitGeomObject;
        }

        public IList<XYZ> CtrlPoints
        {
            get
            {
                // Builds a new list of new wrapper points on each read, so editing the result does
                // not change the spline.
                return GetRevitNurbSpline().CtrlPoints.Select(point => new XYZ(point.X, point.Y, point.Z)).ToList();
            }
        }

        public int Degree
        {
            get { return GetRevitNurbSpline().Degree; }
        }

        public bool IsClosed
        {
            get { return GetRevitNurbSpline().IsClosed; }
            set { GetRevitNurbSpline().IsClosed = value; }
        }

        public bool IsRational
        {
            get { return GetRevitNurbSpline().IsRational; }
        }

        public IList<double> Knots
        {
            get { return GetRevitNurbSpline().Knots; }
            set
            {
                // The knot count cannot change here. For example, a spline with 8 knots accepts
                // only 8 new values.
                if (value.Count != GetRevitNurbSpline().Knots.Count)
                {
                    throw new ArgumentException("Knot list must have the same size!");
                }

                // The current knot list is cleared and refilled with the new values in order, then
                // assigned back to the spline.
                var list = GetRevitNurbSpline().Knots;
                list.Clear();
                foreach (var v in value)
                {
                    list.Add(v);
                }

                GetRevitNurbSpline().Knots = list;
            }
        }

        public IList<double> Weights
        {
            get { return GetRevitNurbSpline().Weights; }
        }

        public void SetControlPointsAndWeights(IList<XYZ> ctrlPoints, IList<double> weights)
        {
            // The new lists must match each other and the current number of control points. For
            // example, a 5-point spline needs 5 points and 5 weights.
            if (ctrlPoints.Count != weights.Count || GetRevitNurbSpline().CtrlPoints.Count != ctrlPoints.Count)
            {
                throw new ArgumentException("Internal parameters must be the same size!");
            }
            // Revit takes its own XYZ type, so each wrapper point is copied coordinate by
            // coordinate.
            var newCtrl = ctrlPoints.Select(point => new Autodesk.Revit.DB.XYZ(point.X, point.Y, point.Z)).ToList();
            GetRevitNurbSpline().SetControlPointsAndWeights(newCtrl, weights);
        }

        public static INurbSpline Create(IList<XYZ> ctrlPoints, IList<double> weights)
        {
            if (ctrlPoints.Count != weights.Count)
            {
                throw new ArgumentException("Internal parameters must be the same size!");
            }
            // Checked before any points are converted or Revit is called, so a two-point list
            // fails with this message.
            if (ctrlPoints.Count < 3)
            {
                throw new ArgumentException("Number of control points must be at least 3.");
            }

            var pts = ctrlPoints.Select(point => new Autodesk.Revit.DB.XYZ(point.X, point.Y, point.Z)).ToList();
            return new NurbSpline(Autodesk.Revit.DB.NurbSpline.Create(pts, weights));
        }

        public static INurbSpline Create(
            IList<XYZ> ctrlPoints,
            IList<double> weights, 
            IList<double> knots, 
            int degree, 
            bool isPeriodic, 
            bool isRational)
        {
            if (ctrlPoints.Count != weights.Count)
            {
                throw new ArgumentException("Internal parameters must be the same size!");
            }

            if (ctrlPoints.Count < 3)
            {
                throw new ArgumentException("Number of control points must be at least 3.");
            }
            
            // Enforces knots = points + degree + 1. For example, 5 control points at degree 3 need
            // 9 knots.
            if (knots.Count != ctrlPoints.Count + degree + 1)
            {
                throw new ArgumentException("Number of knots must = number of control points + degree + 1");
            }

            var pts = ctrlPoints.Select(point => new Autodesk.Revit.DB.XYZ(point.X, point.Y, point.Z)).ToList();
            // The periodic and rational flags are passed straight to Revit without any check.
            return new NurbSpline(Autodesk.Revit.DB.NurbSpline.Create(pts, weights, knots, degree, isPeriodic, isRational));
        }
    }
}
