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

        public IEdgeArray GetItem(int p0) => Utils.Wrap<IEdgeArray>(RvtEdgeArrayArray.get_Item(p0));

        public System.Collections.IEnumerator GetEnumerator() => RvtEdgeArrayArray.Cast<object>().Select(x => Convert.getWrapperObject(x)).GetEnumerator();
    }
}
