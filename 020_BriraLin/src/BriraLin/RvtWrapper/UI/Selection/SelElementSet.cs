#region Namespaces

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI.Selection;
using Autodesk.Revit.DB;

#endregion
namespace BriraLin.RvtWrapper.UI.Selection
{
    /// <summary>
    /// A list-backed element set: duplicates are kept, items stay in insertion order, and nulls are
    /// not rejected.
    /// </summary>
    public class SelElementSet : ISelElementSet
    {
        private IList<IElement> m_Elements;

        #region Internal members
        /// <summary>
        /// Access to the underlying element list.
        /// </summary>
        internal IList<IElement> Element_ { get { return m_Elements; } private set { m_Elements = value; } }
        #endregion

        #region Constructor

        public SelElementSet()
        {
            this.Element_ = new List<IElement>();
        }
        #endregion

        /// <summary>
        /// Holds no unmanaged resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #region IEnumerable Members
        /// <summary>
        /// Non-generic enumerator; callers get object items and must cast to IElement.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.Element_.GetEnumerator() ;
        }
        #endregion

        //IElementSet Implementation

        /// <summary>
        /// Returns true if this set cannot be modified.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // Always false, since the backing list can always be modified.
                return false;
            }
        }

        /// <summary>
        /// Returns true if this set contains any items.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return Element_.Count == 0;
            }
        }

        public int Size
        {
            get
            {
                return Element_.Count;
            }
        }

        /// <summary>
        /// Inserts an item into this set.
        /// </summary>
        /// <param name="item">The element to add.</param>
        public void Add(IElement item)
        {
            // Appends without checking membership, so adding the same item twice makes Size count
            // it twice.
            Element_.Add(item);
        }

        /// <summary>
        /// Removes all items from this set.
        /// </summary>
        public void Clear()
        {
            Element_.Clear();
        }

        /// <summary>
        /// Remove an item from this set; no effect if the item was not already in the set.
        /// </summary>
        /// <param name="item">The element to remove.</param>
        public void Remove(IElement item)
        {
            // Removes only the first equal item, so one copy of a duplicate remains; an absent
            // item is ignored.
            Element_.Remove(item);
        }
    }
}
