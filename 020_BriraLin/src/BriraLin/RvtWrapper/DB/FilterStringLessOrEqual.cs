/*
 * Wraps a Revit less-or-equal string evaluator. The parameterless constructor creates the host
 * object and chains to the wrapping constructor, so a wrapper never exists without its host
 * evaluator. The comparison is inherited from the evaluator base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringLessOrEqual and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringLessOrEqual), typeof(IFilterStringLessOrEqual), typeof(FilterStringLessOrEqual))]
    public class FilterStringLessOrEqual : FilterStringRuleEvaluator, IFilterStringLessOrEqual
    {
        public FilterStringLessOrEqual(DB.FilterStringLessOrEqual filterStringLessOrEqual)
            : base(filterStringLessOrEqual)
        {
        }

        public FilterStringLessOrEqual()
            : this(new DB.FilterStringLessOrEqual())
        {
        }

        public DB.FilterStringLessOrEqual RvtFilterStringLessOrEqual => (DB.FilterStringLessOrEqual)RvtAPIObject;
    }
}
