/*
 * Enumerable set of elements that exposes only its size and whether it is empty.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IElementSet : IAPIObject, IDisposable, IEnumerable
	{
		bool IsEmpty { get; }

		int Size { get; }
	}
}
