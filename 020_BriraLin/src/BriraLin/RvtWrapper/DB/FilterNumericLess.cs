/*
 * Wraps the host's numeric less-than evaluator. Only construction is added here; Evaluate is
 * inherited and forwarded to the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterNumericLess and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterNumericLess), typeof(IFilterNumericLess), typeof(FilterNumericLess))]
    public class FilterNumericLess : FilterNumericRuleEvaluator, IFilterNumericLess
    {
        public FilterNumericLess(DB.FilterNumericLess filterNumericLess)
            : base(filterNumericLess)
        {
        }

        /// <summary>
        /// Creates a fresh host evaluator so the wrapper needs no existing host object.
        /// </summary>
        public FilterNumericLess()
            : this(new DB.FilterNumericLess())
        {
        }

        public DB.FilterNumericLess RvtFilterNumericLess => (DB.FilterNumericLess)RvtAPIObject;
    }
}
