/*
 * Wraps a host logical filter, the kind that combines other filters. The host object is kept in
 * the ElementFilter base and read back through a typed cast. Unlike the sibling filter wrappers,
 * it carries no WrapperMapping attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ElementLogicalFilter and forwards each member to it.
    /// </summary>
    public class ElementLogicalFilter : ElementFilter
    {
        public ElementLogicalFilter(DB.ElementLogicalFilter elementLogicalFilter)
            : base(elementLogicalFilter)
        {
        }

        protected ElementLogicalFilter()
            : base((DB.ElementFilter)null)
        {
        }

        public DB.ElementLogicalFilter RvtElementLogicalFilter => (DB.ElementLogicalFilter)RevitElementFilter;
    }
}
