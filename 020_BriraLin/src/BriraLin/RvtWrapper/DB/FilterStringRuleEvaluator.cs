/*
 * Wraps a Revit string evaluator and forwards its validity flag and its comparison to the host. It
 * is the base of the concrete begins-with, contains, equality and ordering evaluator wrappers, and
 * each of them passes its host object up through the public constructor here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringRuleEvaluator and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringRuleEvaluator), typeof(IFilterStringRuleEvaluator), typeof(FilterStringRuleEvaluator))]
    public class FilterStringRuleEvaluator : APIObject, IFilterStringRuleEvaluator
    {
        public FilterStringRuleEvaluator(DB.FilterStringRuleEvaluator filterStringRuleEvaluator)
            : base(filterStringRuleEvaluator)
        {
        }

        protected FilterStringRuleEvaluator()
            : base((DB.APIObject)null)
        {
        }

        public DB.FilterStringRuleEvaluator RvtFilterStringRuleEvaluator => (DB.FilterStringRuleEvaluator)RvtAPIObject;

        public bool IsValidObject => RvtFilterStringRuleEvaluator.IsValidObject;

        /// <summary>
        /// Forwards both strings and the case flag unchanged to the host evaluator. The result
        /// depends on which concrete host evaluator is stored.
        /// </summary>
        public bool Evaluate(string value, string ruleValue, bool caseSensitive) => RvtFilterStringRuleEvaluator.Evaluate(value, ruleValue, caseSensitive);
    }
}
