using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Indexed collection of edges, such as one loop on a face.
	/// </summary>
	public interface IEdgeArray : IAPIObject, IDisposable, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
		IEdge GetItem(int p0);
	}
}
