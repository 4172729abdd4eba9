/*
 * Lets core code cast rays through a Revit 3D view: the constructor unwraps its arguments into a
 * Revit ReferenceIntersector, and Find converts the ray and wraps each hit.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using RA = Autodesk.Revit.DB;


namespace BriraLin.RvtWrapper.DB
{
    public class ReferenceIntersector : Core.DB.IReferenceIntersector
    {
        RA.ReferenceIntersector ReferenceIntersector_;

        public RA.ReferenceIntersector RvtReferenceIntersector
        {
            get { return ReferenceIntersector_; }
            private set { ReferenceIntersector_ = value; }
        }

        public ReferenceIntersector(Core.DB.IElementId c, Core.DB.FindReferenceTarget d, Core.DB.IView3D e)
        {
            // These casts require the concrete wrapper types; the enum cast keeps the numeric
            // value, so both FindReferenceTarget enums must match value for value.
            ReferenceIntersector_ = new Autodesk.Revit.DB.ReferenceIntersector((ElementId)c, (RA.FindReferenceTarget)d, ((View3D)e).RvtView3D);
        }

        public IList<IReferenceWithContext> Find(Core.DB.XYZ origin, Core.DB.XYZ direction)
        {
            // ToList runs the query once, and a ray with no hits yields an empty list.
            return ReferenceIntersector_.Find(origin.ToRevitXYZ(), direction.ToRevitXYZ()).Select(i => new ReferenceWithContext(i)).ToList<IReferenceWithContext>();
        }
    }
}
