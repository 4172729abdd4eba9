/*
 * Enumerable collection of elements that exposes only its size and whether it is empty.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IElementArray : IAPIObject, IDisposable, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
	}
}
