/*
 * An arc curve: centre, normal, radius and its two in-plane axis directions.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IArc : ICurve, IGeometryObject, IAPIObject, IDisposable
	{
		XYZ Center { get; }
		XYZ Normal { get; }
		double Radius { get; }
		XYZ XDirection { get; }
		XYZ YDirection { get; }
	}
}
