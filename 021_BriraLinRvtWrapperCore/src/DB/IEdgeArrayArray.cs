using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Collection of edge arrays, one per loop of a face.
	/// </summary>
	public interface IEdgeArrayArray : IAPIObject, IDisposable, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
		IEdgeArray GetItem(int p0);
	}
}
