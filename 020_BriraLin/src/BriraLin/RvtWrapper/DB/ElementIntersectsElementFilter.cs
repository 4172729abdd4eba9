/*
 * Wraps, as a slow filter, the host filter that tests elements against one element's geometry.
 * Besides wrapping an existing host filter, it can build a new one from a wrapper element, which
 * ToRvtDb_Element turns back into the host element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ElementIntersectsElementFilter and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ElementIntersectsElementFilter), typeof(IElementIntersectsElementFilter), typeof(ElementIntersectsElementFilter))]
    public class ElementIntersectsElementFilter : ElementSlowFilter, IElementIntersectsElementFilter
    {
        public ElementIntersectsElementFilter(DB.ElementIntersectsElementFilter elementIntersectsElementFilter)
            : base(elementIntersectsElementFilter)
        {
        }

        protected ElementIntersectsElementFilter()
            : base((DB.ElementSlowFilter)null)
        {
        }

        public DB.ElementIntersectsElementFilter RvtElementIntersectsElementFilter => (DB.ElementIntersectsElementFilter)RevitElementFilter;

        public ElementIntersectsElementFilter(IElement element)
            : this(new DB.ElementIntersectsElementFilter(element.ToRvtDb_Element()))
        {
        }

        /// <summary>
        /// inverted is passed to the host filter, which then keeps the elements that do not
        /// intersect instead.
        /// </summary>
        public ElementIntersectsElementFilter(IElement element, bool inverted)
            : this(new DB.ElementIntersectsElementFilter(element.ToRvtDb_Element(), inverted))
        {
        }
    }
}
