/*
 * A polyline geometry object that declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPolyLine : IGeometryObject, IAPIObject, IDisposable
	{
	}
}
