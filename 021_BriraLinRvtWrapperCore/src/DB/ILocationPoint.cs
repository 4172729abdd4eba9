/*
 * A location given by a settable point and a read-only rotation.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILocationPoint : ILocation, IAPIObject, IDisposable
	{
		XYZ Point { get; set; }
		double Rotation { get; }
	}
}
