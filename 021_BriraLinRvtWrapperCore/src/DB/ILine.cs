/*
 * A straight curve described by its origin and direction.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILine : ICurve, IGeometryObject, IAPIObject, IDisposable
	{
		XYZ Direction { get; }
		XYZ Origin { get; }
	}
}
