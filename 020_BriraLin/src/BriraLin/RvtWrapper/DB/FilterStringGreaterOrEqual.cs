/*
 * Wraps a Revit greater-or-equal string evaluator so it can be passed wherever the wrapper
 * evaluator interface is expected. The parameterless constructor creates the host evaluator
 * itself, and the inherited Evaluate forwards the comparison to the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringGreaterOrEqual and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringGreaterOrEqual), typeof(IFilterStringGreaterOrEqual), typeof(FilterStringGreaterOrEqual))]
    public class FilterStringGreaterOrEqual : FilterStringRuleEvaluator, IFilterStringGreaterOrEqual
    {
        public FilterStringGreaterOrEqual(DB.FilterStringGreaterOrEqual filterStringGreaterOrEqual)
            : base(filterStringGreaterOrEqual)
        {
        }

        public FilterStringGreaterOrEqual()
            : this(new DB.FilterStringGreaterOrEqual())
        {
        }

        public DB.FilterStringGreaterOrEqual RvtFilterStringGreaterOrEqual => (DB.FilterStringGreaterOrEqual)RvtAPIObject;
    }
}
