/*
 * Wraps a host array of slab shape creases so it can be enumerated as wrapper objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host SlabShapeCreaseArray and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.SlabShapeCreaseArray), typeof(ISlabShapeCreaseArray), typeof(SlabShapeCreaseArray))]
    public class SlabShapeCreaseArray : APIObject, ISlabShapeCreaseArray
    {
        public SlabShapeCreaseArray(DB.SlabShapeCreaseArray slabShapeCreaseArray)
            : base(slabShapeCreaseArray)
        {
        }

        protected SlabShapeCreaseArray()
            : base((DB.APIObject)null)
        {
        }

        public DB.SlabShapeCreaseArray RvtSlabShapeCreaseArray => (DB.SlabShapeCreaseArray)RvtAPIObject;

        /// <summary>
        /// Enumeration is lazy: each item is cast to object and passed to Convert.getWrapperObject
        /// only when the enumerator reaches it, and every new enumeration wraps the items again.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() => RvtSlabShapeCreaseArray.Cast<object>().Select(x => Convert.getWrapperObject(x)).GetEnumerator();
    }
}
