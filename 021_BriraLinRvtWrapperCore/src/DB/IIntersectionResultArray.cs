/*
 * Read-only, indexable, enumerable collection of intersection results that reports its size and
 * whether it is empty.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IIntersectionResultArray : IAPIObject, IDisposable, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
		IIntersectionResult get_Item(int index);
	}
}
