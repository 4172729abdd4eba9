/*
 * Declares the curve pieces from a solid-curve intersection, read by index or enumerated and
 * counted by SegmentCount. ResultType tells whether the pieces lie inside or outside.
 */
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface ISolidCurveIntersection
	{
        IEnumerator<ICurve> GetEnumerator();
        ICurve GetCurveSegment(int index);
        bool IsValidObject { get; }
        SolidCurveIntersectionMode ResultType { get; }
        int SegmentCount { get; }
	}
}
