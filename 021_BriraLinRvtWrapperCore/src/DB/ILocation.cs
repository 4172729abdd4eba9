/*
 * Where an element is placed; it can be moved by a vector or rotated about a line axis by an
 * angle.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILocation : IAPIObject, IDisposable
	{
		bool Move(XYZ translation);
		bool Rotate(ILine axis, double angle);
	}
}
