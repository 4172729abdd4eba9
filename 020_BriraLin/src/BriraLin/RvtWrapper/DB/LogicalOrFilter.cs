/*
 * Wraps a Revit OR filter, which passes an element if any of its member filters does. Unlike the
 * other wrappers, its constructors take host filters directly, from a list or as a pair, and build
 * the host filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host LogicalOrFilter and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.LogicalOrFilter), typeof(ILogicalOrFilter), typeof(LogicalOrFilter))]
    public class LogicalOrFilter : ElementLogicalFilter, ILogicalOrFilter
    {
        public LogicalOrFilter(DB.LogicalOrFilter logicalOrFilter)
            : base(logicalOrFilter)
        {
        }

        protected LogicalOrFilter()
            : base((DB.ElementLogicalFilter)null)
        {
        }

        /// <summary>
        /// The host filter is read through RevitElementFilter from the logical-filter base, not
        /// through RvtAPIObject.
        /// </summary>
        public DB.LogicalOrFilter RvtLogicalOrFilter => (DB.LogicalOrFilter)RevitElementFilter;

        public LogicalOrFilter(IList<DB.ElementFilter> filters)
            : this(new DB.LogicalOrFilter(filters))
        {
        }

        public LogicalOrFilter(DB.ElementFilter filter1, DB.ElementFilter filter2)
            : this(new DB.LogicalOrFilter(filter1, filter2))
        {
        }
    }
}
