/*
 * A coordinate frame given by an origin and three settable basis vectors.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFrame : IDisposable
	{
		XYZ BasisX { get; set; }
		XYZ BasisY { get; set; }
		XYZ BasisZ { get; set; }
		XYZ Origin { get; set; }
	}
}
