/*
 * Wraps a Revit begins-with string evaluator. It can take an existing host evaluator or, through
 * the parameterless constructor, create a new one and wrap it in the same step. The string test
 * itself comes from the evaluator base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringBeginsWith and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringBeginsWith), typeof(IFilterStringBeginsWith), typeof(FilterStringBeginsWith))]
    public class FilterStringBeginsWith : FilterStringRuleEvaluator, IFilterStringBeginsWith
    {
        public FilterStringBeginsWith(DB.FilterStringBeginsWith filterStringBeginsWith)
            : base(filterStringBeginsWith)
        {
        }

        public FilterStringBeginsWith()
            : this(new DB.FilterStringBeginsWith())
        {
        }

        public DB.FilterStringBeginsWith RvtFilterStringBeginsWith => (DB.FilterStringBeginsWith)RvtAPIObject;
    }
}
