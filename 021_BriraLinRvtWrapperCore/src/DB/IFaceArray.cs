/*
 * Mutable, indexable, enumerable collection of faces that can be appended to and cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFaceArray : IAPIObject, IDisposable, IEnumerable<IFace>, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
		void Append(IFace face);
		IFace get_Item(int index);
		void Clear();
	}
}
