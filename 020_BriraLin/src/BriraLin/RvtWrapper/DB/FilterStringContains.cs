/*
 * Wraps a Revit contains string evaluator. The parameterless constructor creates a fresh host
 * evaluator and chains to the wrapping constructor. Evaluate and IsValidObject are inherited from
 * the base evaluator wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringContains and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringContains), typeof(IFilterStringContains), typeof(FilterStringContains))]
    public class FilterStringContains : FilterStringRuleEvaluator, IFilterStringContains
    {
        public FilterStringContains(DB.FilterStringContains filterStringContains)
            : base(filterStringContains)
        {
        }

        public FilterStringContains()
            : this(new DB.FilterStringContains())
        {
        }

        public DB.FilterStringContains RvtFilterStringContains => (DB.FilterStringContains)RvtAPIObject;
    }
}
