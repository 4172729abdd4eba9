/*
 * Wraps the Revit result of intersecting a solid with a curve. Every query goes straight to the
 * held Revit object, and its curves come back as ICurve wrappers. The Revit object is fixed at
 * construction, and the constructor is internal, so only this assembly builds these wrappers.
 */
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    public class SolidCurveIntersection : ISolidCurveIntersection
    {
        private DB.SolidCurveIntersection _rvtSolidCurveIntersection;

        public DB.SolidCurveIntersection RvtSolidCurveIntersection
        {
            get { return _rvtSolidCurveIntersection; }
            private set { _rvtSolidCurveIntersection = value; }
        }

        internal SolidCurveIntersection(DB.SolidCurveIntersection intersection)
        {
            _rvtSolidCurveIntersection = intersection;
        }

        /// <summary>
        /// Runs lazily: nothing is read until the caller first calls MoveNext, and each Revit curve
        /// is converted through ToAPI only when reached. A result that is not an ICurve throws
        /// InvalidCastException.
        /// </summary>
        public IEnumerator<ICurve> GetEnumerator()
        {
            IEnumerator<DB.Curve> curves = _rvtSolidCurveIntersection.GetEnumerator();
            while (curves.MoveNext())
                yield return (ICurve)curves.Current.ToAPI();
        }

        /// <summary>
        /// The index goes to Revit unchanged; the segment Revit returns is converted through ToAPI
        /// and cast to ICurve.
        /// </summary>
        public ICurve GetCurveSegment(int i)
        {
            return (ICurve)_rvtSolidCurveIntersection.GetCurveSegment(i).ToAPI();
        }

        public bool IsValidObject
        {
            get { return _rvtSolidCurveIntersection.IsValidObject; }
        }

        public SolidCurveIntersectionMode ResultType
        {
            // Casts by numeric value, so each member of SolidCurveIntersectionMode must share its
            // value with the matching Revit enum member.
            get { return (SolidCurveIntersectionMode)_rvtSolidCurveIntersection.ResultType; }
        }

        public int SegmentCount
        {
            get { return _rvtSolidCurveIntersection.SegmentCount; }
        }
    }
}
