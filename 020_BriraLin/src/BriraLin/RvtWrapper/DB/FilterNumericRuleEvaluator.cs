/*
 * Base wrapper for host numeric comparison evaluators. The derived equals, greater and less
 * wrappers add only construction and rely on the two Evaluate overloads here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterNumericRuleEvaluator and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterNumericRuleEvaluator), typeof(IFilterNumericRuleEvaluator), typeof(FilterNumericRuleEvaluator))]
    public class FilterNumericRuleEvaluator : APIObject, IFilterNumericRuleEvaluator
    {
        public FilterNumericRuleEvaluator(DB.FilterNumericRuleEvaluator filterNumericRuleEvaluator)
            : base(filterNumericRuleEvaluator)
        {
        }

        protected FilterNumericRuleEvaluator()
            : base((DB.APIObject)null)
        {
        }

        public DB.FilterNumericRuleEvaluator RvtFilterNumericRuleEvaluator => (DB.FilterNumericRuleEvaluator)RvtAPIObject;

        public bool IsValidObject => RvtFilterNumericRuleEvaluator.IsValidObject;

        /// <summary>
        /// Forwards both integers to the host in the same order, so value and ruleValue must not be
        /// swapped for the ordered comparisons.
        /// </summary>
        public bool Evaluate(int value, int ruleValue) => RvtFilterNumericRuleEvaluator.Evaluate(value, ruleValue);

        /// <summary>
        /// The double overload also passes the epsilon tolerance to the host comparison.
        /// </summary>
        public bool Evaluate(double value, double ruleValue, double epsilon) => RvtFilterNumericRuleEvaluator.Evaluate(value, ruleValue, epsilon);
    }
}
