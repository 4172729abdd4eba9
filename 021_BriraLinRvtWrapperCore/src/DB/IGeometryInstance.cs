/*
 * Symbol geometry placed by a transform; the geometry can be read in instance or symbol
 * coordinates, each optionally with a further transform applied.
 */
using BriraLin.RvtWrapper.Core.DB;
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IGeometryInstance : IGeometryObject, IAPIObject, IDisposable
	{
		IGeometryElement GetInstanceGeometry();
		IGeometryElement GetInstanceGeometry(ITransform transform);
		IGeometryElement GetSymbolGeometry();
		IGeometryElement GetSymbolGeometry(ITransform transform);
		ITransform Transform { get; }
		IElement Symbol { get; }
	}
}
