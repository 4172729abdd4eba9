/*
 * Wraps a host slow filter and serves as the base of the slow filter wrappers, such as the
 * element-intersection filter. The host object is kept in the ElementFilter base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ElementSlowFilter and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ElementSlowFilter), typeof(IElementSlowFilter), typeof(ElementSlowFilter))]
    public class ElementSlowFilter : ElementFilter, IElementSlowFilter
    {
        public ElementSlowFilter(DB.ElementSlowFilter elementSlowFilter)
            : base(elementSlowFilter)
        {
        }

        /// <summary>
        /// The typed null selects the base constructor overload unambiguously.
        /// </summary>
        protected ElementSlowFilter()
            : base((DB.ElementFilter)null)
        {
        }

        public DB.ElementSlowFilter RvtElementSlowFilter => (DB.ElementSlowFilter)RevitElementFilter;
    }
}
