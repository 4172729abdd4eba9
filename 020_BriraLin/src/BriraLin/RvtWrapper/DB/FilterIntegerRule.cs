/*
 * Wraps a Revit integer filter rule, created from an existing Revit rule or from a wrapped
 * provider and evaluator plus an int value. RuleValue reads and writes the Revit rule directly,
 * with no conversion.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;
namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.FilterIntegerRule), typeof(IFilterIntegerRule), typeof(FilterIntegerRule))]
	public class FilterIntegerRule : FilterNumericValueRule, IFilterIntegerRule, IFilterNumericValueRule, IFilterValueRule, IFilterRule
	{
		public FilterIntegerRule(Autodesk.Revit.DB.FilterIntegerRule rule) : base(rule)
		{
		}
		public FilterIntegerRule(IFilterableValueProvider valueProvider, IFilterNumericRuleEvaluator evaluator, int ruleValue) : base(new Autodesk.Revit.DB.FilterIntegerRule(valueProvider.ToRvtDb_FilterableValueProvider(), evaluator.ToRvtDb_FilterNumericRuleEvaluator(), ruleValue))
		{
		}
		public int RuleValue
		{
			get
			{
				return RvtFilterIntegerRule.RuleValue;
			}
			set
			{
				RvtFilterIntegerRule.RuleValue = value;
			}
		}
		public Autodesk.Revit.DB.FilterIntegerRule RvtFilterIntegerRule
		{
			get
			{
				// The as cast gives null if the base class holds a rule of another Revit type.
				return base.RvtFilterValueRule as Autodesk.Revit.DB.FilterIntegerRule;
			}
		}
	}
}
