/*
 * Wraps the host's less-or-equal numeric evaluator. It relies on the inherited Evaluate overloads,
 * which forward to the host object held here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterNumericLessOrEqual and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterNumericLessOrEqual), typeof(IFilterNumericLessOrEqual), typeof(FilterNumericLessOrEqual))]
    public class FilterNumericLessOrEqual : FilterNumericRuleEvaluator, IFilterNumericLessOrEqual
    {
        public FilterNumericLessOrEqual(DB.FilterNumericLessOrEqual filterNumericLessOrEqual)
            : base(filterNumericLessOrEqual)
        {
        }

        /// <summary>
        /// Builds a new host evaluator and passes it to the host-object constructor, so callers
        /// need no host object.
        /// </summary>
        public FilterNumericLessOrEqual()
            : this(new DB.FilterNumericLessOrEqual())
        {
        }

        public DB.FilterNumericLessOrEqual RvtFilterNumericLessOrEqual => (DB.FilterNumericLessOrEqual)RvtAPIObject;
    }
}
