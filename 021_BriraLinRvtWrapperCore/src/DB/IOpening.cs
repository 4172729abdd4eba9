/*
 * An opening in a host element, with a rectangular-boundary flag, rectangle points and boundary
 * curves.
 */
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IOpening : IElement, IDisposable
	{
		IElement Host { get; }
		bool IsRectBoundary { get; }
		IList<XYZ> BoundaryRect { get; }
		ICurveArray BoundaryCurves { get; }
	}
}
