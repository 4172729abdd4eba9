/*
 * Presents the host's array of edge loops both as the host's own enumerable and as a read-only
 * IList<IEdgeArray>. Reads go through GetItem, which wraps the host loop at an index. Every member
 * that would change the list throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host EdgeArrayArray and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.EdgeArrayArray), typeof(IEdgeArrayArray), typeof(EdgeArrayArray))]
    public class EdgeArrayArray : APIObject, IEdgeArrayArray
    {
        public EdgeArrayArray(DB.EdgeArrayArray edgeArrayArray)
            : base(edgeArrayArray)
        {
        }

        protected EdgeArrayArray()
            : base((DB.APIObject)null)
        {
        }

        public DB.EdgeArrayArray RvtEdgeArrayArray => (DB.EdgeArrayArray)RvtAPIObject;

        public bool IsEmpty => RvtEdgeArrayArray.IsEmpty;

        public int Size => RvtEdgeArrayArray.Size;

        public IEdgeArray GetItem(int index) => Utils.Wrap<IEdgeArray>(RvtEdgeArrayArray.get_Item(index));

        /// <summary>
        /// A foreach over the class type picks this public non-generic enumerator. Its items come
        /// from Convert.getWrapperObject and are typed object.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() => RvtEdgeArrayArray.Cast<object>().Select(x => Convert.getWrapperObject(x)).GetEnumerator();

        // Read as a list of its loops: the host's array is not changed through the wrapper.
        private IList<IEdgeArray> Loops => Enumerable.Range(0, Size).Select(GetItem).ToList();

        /// <summary>
        /// The generic enumerator, reached through the interface, instead walks indices 0 to Size -
        /// 1 through GetItem.
        /// </summary>
        IEnumerator<IEdgeArray> IEnumerable<IEdgeArray>.GetEnumerator() => Loops.GetEnumerator();

        public int Count => Size;

        public bool IsReadOnly => true;

        public IEdgeArray this[int index] { get => GetItem(index); set => throw new NotSupportedException(); }

        /// <summary>
        /// Each call rebuilds the whole list of loops, wrapping every one of them, before it
        /// searches.
        /// </summary>
        public int IndexOf(IEdgeArray item) => Loops.IndexOf(item);

        public bool Contains(IEdgeArray item) => Loops.Contains(item);

        /// <summary>
        /// Copying follows List&lt;T&gt;.CopyTo, which throws if the array has fewer than Count
        /// slots from arrayIndex on.
        /// </summary>
        public void CopyTo(IEdgeArray[] array, int arrayIndex) => Loops.CopyTo(array, arrayIndex);

        public void Add(IEdgeArray item) => throw new NotSupportedException();

        public void Insert(int index, IEdgeArray item) => throw new NotSupportedException();

        public bool Remove(IEdgeArray item) => throw new NotSupportedException();

        public void RemoveAt(int index) => throw new NotSupportedException();

        public void Clear() => throw new NotSupportedException();
    }
}
