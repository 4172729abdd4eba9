/*
 * Exposes one Revit ray hit to core code, reading its distance straight from the Revit object and
 * wrapping its reference on request.
 */
using Autodesk.Revit.DB;
using RA = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    public class ReferenceWithContext : Core.DB.IReferenceWithContext
    {
        RA.ReferenceWithContext ReferenceWithContext_;

        public RA.ReferenceWithContext RvtReferenceWithContext
        {
            get { return ReferenceWithContext_; }
            private set { ReferenceWithContext_ = value; }
        }

        public ReferenceWithContext(RA.ReferenceWithContext referenceWithContext)
        {
            ReferenceWithContext_ = referenceWithContext;
        }

        public double Proximity { get { return ReferenceWithContext_.Proximity; } }

        public Core.DB.IReference GetReference()
        {
            // A new Reference wrapper is made on each call, so repeated calls return distinct
            // objects.
            return new Reference(ReferenceWithContext_.GetReference());
        }
    }
}
