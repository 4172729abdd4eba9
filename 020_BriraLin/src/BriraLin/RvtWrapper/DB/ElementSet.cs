/*
 * Wraps a host set of elements, forwarding its size and emptiness and enumerating it as wrapper
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ElementSet and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ElementSet), typeof(IElementSet), typeof(ElementSet))]
    public class ElementSet : APIObject, IElementSet
    {
        public ElementSet(DB.ElementSet elementSet)
            : base(elementSet)
        {
        }

        protected ElementSet()
            : base((DB.APIObject)null)
        {
        }

        public DB.ElementSet RvtElementSet => (DB.ElementSet)RvtAPIObject;

        public bool IsEmpty => RvtElementSet.IsEmpty;

        public int Size => RvtElementSet.Size;

        /// <summary>
        /// Convert.getWrapperObject turns each host item into its wrapper as the enumeration
        /// reaches it. The enumerator is non-generic, so the items are typed object.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() => RvtElementSet.Cast<object>().Select(x => Convert.getWrapperObject(x)).GetEnumerator();
    }
}
