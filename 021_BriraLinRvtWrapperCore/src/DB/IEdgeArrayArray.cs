using System;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Collection of edge arrays, one per loop of a face; read as a list of them (read-only).
	/// </summary>
	public interface IEdgeArrayArray : IAPIObject, IDisposable, IList<IEdgeArray>
	{
		bool IsEmpty { get; }
		int Size { get; }
		IEdgeArray GetItem(int index);
	}
}
