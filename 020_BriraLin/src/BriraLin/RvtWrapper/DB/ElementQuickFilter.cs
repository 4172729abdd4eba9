/*
 * Wraps a host quick filter. The host object is kept in the ElementFilter base and read back
 * through a typed cast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ElementQuickFilter and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ElementQuickFilter), typeof(IElementQuickFilter), typeof(ElementQuickFilter))]
    public class ElementQuickFilter : ElementFilter, IElementQuickFilter
    {
        public ElementQuickFilter(DB.ElementQuickFilter elementQuickFilter)
            : base(elementQuickFilter)
        {
        }

        protected ElementQuickFilter()
            : base((DB.ElementFilter)null)
        {
        }

        /// <summary>
        /// A non-null host filter of another kind makes this cast throw InvalidCastException.
        /// </summary>
        public DB.ElementQuickFilter RvtElementQuickFilter => (DB.ElementQuickFilter)RevitElementFilter;
    }
}
