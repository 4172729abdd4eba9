/*
 * Wraps a Revit ends-with string evaluator. A host instance is either passed in or newly created
 * by the parameterless constructor. The base evaluator wrapper supplies the Evaluate call that
 * runs the comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringEndsWith and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringEndsWith), typeof(IFilterStringEndsWith), typeof(FilterStringEndsWith))]
    public class FilterStringEndsWith : FilterStringRuleEvaluator, IFilterStringEndsWith
    {
        public FilterStringEndsWith(DB.FilterStringEndsWith filterStringEndsWith)
            : base(filterStringEndsWith)
        {
        }

        public FilterStringEndsWith()
            : this(new DB.FilterStringEndsWith())
        {
        }

        public DB.FilterStringEndsWith RvtFilterStringEndsWith => (DB.FilterStringEndsWith)RvtAPIObject;
    }
}
