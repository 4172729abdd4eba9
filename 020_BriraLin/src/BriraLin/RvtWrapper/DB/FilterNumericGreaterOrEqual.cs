/*
 * Wraps the host's greater-or-equal numeric evaluator. Comparison runs through the inherited
 * Evaluate overloads, which forward to the host object this wrapper holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterNumericGreaterOrEqual and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterNumericGreaterOrEqual), typeof(IFilterNumericGreaterOrEqual), typeof(FilterNumericGreaterOrEqual))]
    public class FilterNumericGreaterOrEqual : FilterNumericRuleEvaluator, IFilterNumericGreaterOrEqual
    {
        public FilterNumericGreaterOrEqual(DB.FilterNumericGreaterOrEqual filterNumericGreaterOrEqual)
            : base(filterNumericGreaterOrEqual)
        {
        }

        /// <summary>
        /// Creates a new host evaluator and wraps it through the host-object constructor, so no
        /// existing host object is needed.
        /// </summary>
        public FilterNumericGreaterOrEqual()
            : this(new DB.FilterNumericGreaterOrEqual())
        {
        }

        public DB.FilterNumericGreaterOrEqual RvtFilterNumericGreaterOrEqual => (DB.FilterNumericGreaterOrEqual)RvtAPIObject;
    }
}
