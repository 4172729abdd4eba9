/*
 * Read-only, indexable, enumerable collection of edges that reports its size and whether it is
 * empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IEdgeArray : IAPIObject, IDisposable, IEnumerable<IEdge>
	{
		bool IsEmpty { get; }
		int Size { get; }
		IEdge GetItem(int index);
	}
}
