/*
 * Wraps a Revit string filter rule that pairs a value provider, a string evaluator and a rule
 * string. A rule can be built from wrapper parts, which are converted to host objects first, or
 * wrapped from an existing host rule. The rule string and evaluator can be read and replaced
 * later, and each change goes straight to the host rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringRule and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringRule), typeof(IFilterStringRule), typeof(FilterStringRule))]
    public class FilterStringRule : FilterValueRule, IFilterStringRule
    {
        public FilterStringRule(DB.FilterStringRule filterStringRule)
            : base(filterStringRule)
        {
        }

        protected FilterStringRule()
            : base((DB.FilterValueRule)null)
        {
        }

        public DB.FilterStringRule RvtFilterStringRule => (DB.FilterStringRule)RvtAPIObject;

        /// <summary>
        /// The value provider is converted through its extension method and the evaluator through
        /// the object mapping. An evaluator that does not map to a host string evaluator arrives as
        /// null.
        /// </summary>
        public FilterStringRule(IFilterableValueProvider valueProvider, IFilterStringRuleEvaluator evaluator, string ruleString, bool caseSensitive)
            : this(new DB.FilterStringRule(valueProvider.ToRvtDb_FilterableValueProvider(), Convert.getRevitObject(evaluator) as DB.FilterStringRuleEvaluator, ruleString, caseSensitive))
        {
        }

        public string RuleString
        {
            get { return RvtFilterStringRule.RuleString; }
            set { RvtFilterStringRule.RuleString = value; }
        }

        /// <summary>
        /// The evaluator is converted the same way as in the constructor, so a non-matching wrapper
        /// reaches the host as null.
        /// </summary>
        public void SetEvaluator(IFilterStringRuleEvaluator evaluator) => RvtFilterStringRule.SetEvaluator(Convert.getRevitObject(evaluator) as DB.FilterStringRuleEvaluator);

        /// <summary>
        /// The host's current evaluator is wrapped anew on each call.
        /// </summary>
        public IFilterStringRuleEvaluator GetEvaluator() => Utils.Wrap<IFilterStringRuleEvaluator>(RvtFilterStringRule.GetEvaluator());
    }
}
