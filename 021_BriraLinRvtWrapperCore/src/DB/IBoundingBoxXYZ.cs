/*
 * An XYZ bounding box whose Min, Max and Transform are all settable.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IBoundingBoxXYZ : IAPIObject, IDisposable
	{
		XYZ Max { get; set; }
		XYZ Min { get; set; }
		ITransform Transform { get; set; }
	}
}
