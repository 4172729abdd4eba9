using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// An array of Revit elements.
    /// </summary>
    public class ElementArray : APIObject, IElementArray
    {
        /// <summary>Retrieves the API object which has been wrapped.</summary>
        public new Autodesk.Revit.DB.ElementArray RvtEdgeArray => (Autodesk.Revit.DB.ElementArray)RvtObject;

        /// <summary>Asks if the array is empty.</summary>
        public bool IsEmpty => RvtEdgeArray.IsEmpty;

        /// <summary>Get the size of the array.</summary>
        public int Size => RvtEdgeArray.Size;

        #region Revit parity APIs

        /// <summary>
        /// Declared here but never assigned or read in this class.
        /// </summary>
        IList<IElement> _list;

        /// <summary>
        /// Yields the raw Revit elements, not IElement wrappers, so callers must wrap each item
        /// themselves.
        /// </summary>
        public IEnumerator GetEnumerator() => RvtEdgeArray.GetEnumerator();

        #endregion
    }
}
