using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// A triangle mesh whose vertices are listed and whose triangles are read by index; it can also
	/// produce a transformed mesh.
	/// </summary>
	public interface IMesh : IGeometryObject, IAPIObject, IDisposable
	{
		int NumTriangles { get; }
		IList<XYZ> Vertices { get; }
		IMesh get_Transformed(ITransform transform);
		IMeshTriangle get_Triangle(int index);
	}
}
