/*
 * An elliptical curve described by its center, its normal, two radii and the two axis directions
 * they run along.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IEllipse : ICurve, IGeometryObject, IAPIObject, IDisposable
	{
		XYZ Center { get; }
		XYZ Normal { get; }
		double RadiusX { get; }
		double RadiusY { get; }
		XYZ XDirection { get; }
		XYZ YDirection { get; }
	}
}
