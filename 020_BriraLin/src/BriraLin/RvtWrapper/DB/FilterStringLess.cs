/*
 * Wraps a Revit less-than string evaluator. A new host evaluator is made when no host instance is
 * supplied. The inherited Evaluate and IsValidObject forward to the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringLess and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringLess), typeof(IFilterStringLess), typeof(FilterStringLess))]
    public class FilterStringLess : FilterStringRuleEvaluator, IFilterStringLess
    {
        public FilterStringLess(DB.FilterStringLess filterStringLess)
            : base(filterStringLess)
        {
        }

        public FilterStringLess()
            : this(new DB.FilterStringLess())
        {
        }

        public DB.FilterStringLess RvtFilterStringLess => (DB.FilterStringLess)RvtAPIObject;
    }
}
