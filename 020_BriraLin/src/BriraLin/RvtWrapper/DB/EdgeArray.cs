/*
 * Presents a Revit edge array as an enumerable list of wrapped edges. Each Revit edge is wrapped
 * once when the array is built, and enumeration and indexing then read that cached list. Emptiness
 * and size are still read from the underlying Revit array.
 */
using System.Collections;

namespace BriraLin.RvtWrapper.DB
{
    internal class EdgeArray : APIObject, BriraLin.RvtWrapper.Core.DB.IEdgeArray
    {
        private readonly System.Collections.Generic.IList<BriraLin.RvtWrapper.Core.DB.IEdge> _objects;

        public Autodesk.Revit.DB.EdgeArray RvtEdgeArray
        {
            get { return (Autodesk.Revit.DB.EdgeArray)RvtAPIObject; }
        }

        public EdgeArray(Autodesk.Revit.DB.EdgeArray edgeArray) : base(edgeArray)
        {
            // The list is filled once here, so edges added to the Revit array afterwards do not
            // appear in enumeration or GetItem.
            _objects = new System.Collections.Generic.List<BriraLin.RvtWrapper.Core.DB.IEdge>();
            foreach (object edge in RvtEdgeArray)
                _objects.Add(new Edge((Autodesk.Revit.DB.Edge)edge));
        }


        /// <summary>
        /// The non-generic and generic enumerators both walk the same cached list.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<BriraLin.RvtWrapper.Core.DB.IEdge> System.Collections.Generic.IEnumerable<BriraLin.RvtWrapper.Core.DB.IEdge>.GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public bool IsEmpty
        {
            get { return RvtEdgeArray.IsEmpty; }
        }

        /// <summary>
        /// Size comes from Revit rather than the cached list, so the two agree only while the Revit
        /// array is unchanged.
        /// </summary>
        public int Size
        {
            get { return RvtEdgeArray.Size; }
        }

        public BriraLin.RvtWrapper.Core.DB.IEdge GetItem(int index)
        {
            return _objects[index];
        }
    }
}
