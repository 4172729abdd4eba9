/*
 * Holds a Revit SolidCurveIntersectionOptions handed in by internal code and exposes its result
 * mode; Solid.IntersectWithCurve reads the held object back through
 * RvtSolidCurveIntersectionOptions.
 */
namespace BriraLin.RvtWrapper.DB
{
    public class SolidCurveIntersectionOptions : BriraLin.RvtWrapper.Core.DB.ISolidCurveIntersectionOptions
    {
        private Autodesk.Revit.DB.SolidCurveIntersectionOptions rvtSolidCurveIntersectionOptions;

        public Autodesk.Revit.DB.SolidCurveIntersectionOptions RvtSolidCurveIntersectionOptions
        {
            get
            {
                return this.rvtSolidCurveIntersectionOptions;
            }
            private set
            {
                this.rvtSolidCurveIntersectionOptions = value;
            }
        }

        internal SolidCurveIntersectionOptions(Autodesk.Revit.DB.SolidCurveIntersectionOptions options)
        {
            this.RvtSolidCurveIntersectionOptions = options;
        }

        public bool IsValidObject
        {
			get
			{
				// Checks the field for null first, so a wrapper without Revit options reports
				// false rather than throwing.
				if (this.rvtSolidCurveIntersectionOptions != null)
				    return this.rvtSolidCurveIntersectionOptions.IsValidObject;
			    return false;
			}
        }

        public BriraLin.RvtWrapper.Core.DB.SolidCurveIntersectionMode ResultType
        {
			get
			{
				// Both the getter and setter cast the enum by numeric value, so the wrapper and
				// Revit SolidCurveIntersectionMode must number their members alike.
				return (BriraLin.RvtWrapper.Core.DB.SolidCurveIntersectionMode)this.RvtSolidCurveIntersectionOptions.ResultType;
			}
            
			set
			{
				(this.RvtSolidCurveIntersectionOptions).ResultType = (Autodesk.Revit.DB.SolidCurveIntersectionMode)value;
			}
        }
    }
}
