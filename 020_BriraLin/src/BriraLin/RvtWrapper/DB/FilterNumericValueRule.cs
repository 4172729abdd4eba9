/*
 * Wraps a host numeric value rule and lets callers read or replace its evaluator. Evaluators such
 * as the equals or greater wrappers are unwrapped before they reach the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterNumericValueRule and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterNumericValueRule), typeof(IFilterNumericValueRule), typeof(FilterNumericValueRule))]
    public class FilterNumericValueRule : FilterValueRule, IFilterNumericValueRule
    {
        public FilterNumericValueRule(DB.FilterNumericValueRule filterNumericValueRule)
            : base(filterNumericValueRule)
        {
        }

        /// <summary>
        /// The cast on null picks the base constructor overload that takes a host value rule.
        /// </summary>
        protected FilterNumericValueRule()
            : base((DB.FilterValueRule)null)
        {
        }

        public DB.FilterNumericValueRule RvtFilterNumericValueRule => (DB.FilterNumericValueRule)RvtAPIObject;

        public IFilterNumericRuleEvaluator GetEvaluator() => Utils.Wrap<IFilterNumericRuleEvaluator>(RvtFilterNumericValueRule.GetEvaluator());

        /// <summary>
        /// An evaluator that is not a host DB.FilterNumericRuleEvaluator after unwrapping is passed
        /// to the host as null.
        /// </summary>
        public void SetEvaluator(IFilterNumericRuleEvaluator evaluator) => RvtFilterNumericValueRule.SetEvaluator(Convert.getRevitObject(evaluator) as DB.FilterNumericRuleEvaluator);
    }
}
