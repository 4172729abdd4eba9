/*
 * A Hermite face: a face geometry object that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IHermiteFace : IFace, IGeometryObject, IAPIObject, IDisposable
	{
	}
}
