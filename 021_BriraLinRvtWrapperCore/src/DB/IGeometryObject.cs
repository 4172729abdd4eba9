/*
 * Base of geometry objects, with graphics style, element-geometry flag, visibility, an equality
 * test and a hash code.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IGeometryObject : IAPIObject, IDisposable
	{
		IElementId GraphicsStyleId { get; }
		bool IsElementGeometry { get; }
		Visibility Visibility { get; }
		bool IsEquals(IGeometryObject other);
		int GetHashCode();
	}
}
