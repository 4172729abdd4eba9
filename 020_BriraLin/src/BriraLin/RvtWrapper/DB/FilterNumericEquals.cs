/*
 * Wraps the host's numeric equality evaluator. Its Evaluate overloads come from
 * FilterNumericRuleEvaluator, which forwards them to the host object held here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterNumericEquals and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterNumericEquals), typeof(IFilterNumericEquals), typeof(FilterNumericEquals))]
    public class FilterNumericEquals : FilterNumericRuleEvaluator, IFilterNumericEquals
    {
        public FilterNumericEquals(DB.FilterNumericEquals filterNumericEquals)
            : base(filterNumericEquals)
        {
        }

        /// <summary>
        /// Creates a fresh host evaluator, so this wrapper can be built without an existing host
        /// object.
        /// </summary>
        public FilterNumericEquals()
            : this(new DB.FilterNumericEquals())
        {
        }

        public DB.FilterNumericEquals RvtFilterNumericEquals => (DB.FilterNumericEquals)RvtAPIObject;
    }
}
