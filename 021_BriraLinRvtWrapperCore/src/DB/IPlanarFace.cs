/*
 * Declares a planar face that adds a normal and an origin to the face members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPlanarFace : IFace, IGeometryObject,  IDisposable
	{
		XYZ Normal { get; }
		XYZ Origin { get;}
	}
}
