/*
 * Enumerable collection of geometry objects that gives its bounding box and, for a given
 * transform, a transformed geometry element.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IGeometryElement : IGeometryObject, IAPIObject, IDisposable, IEnumerable<IGeometryObject>, IEnumerable
	{
		IBoundingBoxXYZ GetBoundingBox();
		IGeometryElement GetTransformed(ITransform transform);
	}
}
