/*
 * Declares a spatial element with an area, a perimeter and boundaries given as a list of lists of
 * boundary segments. One overload takes boundary options.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface ISpatialElement : IElement, IDisposable
	{
		double Area { get;}
		double Perimeter { get; }
	    IList<IList<IBoundarySegment>> GetBoundarySegments();
        IList<IList<IBoundarySegment>> GetBoundarySegments(ISpatialElementBoundaryOptions options);
	}
}
