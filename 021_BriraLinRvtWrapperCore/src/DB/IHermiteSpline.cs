/*
 * A Hermite spline: a curve geometry object that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IHermiteSpline : ICurve, IGeometryObject, IAPIObject, IDisposable
	{
	}
}
