/*
 * Declares an enumerable array of references that is read by index, grown through Append and
 * emptied through Clear. IsEmpty and Size report how full it is.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IReferenceArray : IAPIObject, IDisposable, IEnumerable
	{
        bool IsEmpty { get; }
        int Size { get; }
        IReference GetItem(int index);
        void Append(IReference reference);
        void Clear();
	}
}
