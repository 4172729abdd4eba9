/*
 * Array of IIExternalApplication items with append, insert, indexed get and set, clearing, and
 * forward and reverse iterators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.UI
{
    public interface IExternalApplicationArrayIterator : IEnumerator, IEnumerator<IIExternalApplication>, IDisposable
    {       
        /// <summary>
        /// Redeclared with the element type, so calls through this interface bind here. One public
        /// property can also satisfy IEnumerator&lt;T&gt;.Current, but the non-generic object
        /// Current still needs its own implementation.
        /// </summary>
        new IIExternalApplication Current {
            get; }
        new bool MoveNext();        
    }

    public interface IExternalApplicationArray : IAPIObject, IDisposable, IEnumerable
    {
		bool IsEmpty {
			get; }
		int Size {
			get; }
		void Append(IIExternalApplication item);
		void Clear();
		IExternalApplicationArrayIterator ForwardIterator();
		/// <summary>
		/// Indexing uses get_Item and set_Item methods, not an indexer. Enumeration is non-generic,
		/// so foreach needs a typed loop variable to cast each element.
		/// </summary>
		IIExternalApplication get_Item(int index);
		void Insert(IIExternalApplication item, int index);
		IExternalApplicationArrayIterator ReverseIterator();
		void set_Item(int index, IIExternalApplication value);
	}
}
