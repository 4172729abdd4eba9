/*
 * Wraps the host's numeric greater-than evaluator. It adds only construction; the Evaluate
 * overloads are inherited from the base evaluator wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterNumericGreater and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterNumericGreater), typeof(IFilterNumericGreater), typeof(FilterNumericGreater))]
    public class FilterNumericGreater : FilterNumericRuleEvaluator, IFilterNumericGreater
    {
        public FilterNumericGreater(DB.FilterNumericGreater filterNumericGreater)
            : base(filterNumericGreater)
        {
        }

        /// <summary>
        /// Makes a new host evaluator, so one can be created without any host object in hand.
        /// </summary>
        public FilterNumericGreater()
            : this(new DB.FilterNumericGreater())
        {
        }

        public DB.FilterNumericGreater RvtFilterNumericGreater => (DB.FilterNumericGreater)RvtAPIObject;
    }
}
