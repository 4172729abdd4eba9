/*
 * Declares a search from an origin along a direction that returns each hit with its context.
 */
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IReferenceIntersector
    {
        IList<IReferenceWithContext> Find(XYZ origin, XYZ direction);
    }
}
