/*
 * Wraps a Revit element-id filter rule, built either from an existing Revit rule or from a wrapped
 * provider, evaluator and id converted to Revit types. RuleValue converts between the core
 * IElementId and the Revit ElementId on every read and write, acting on the rule held by the base
 * class.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;
namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.FilterElementIdRule), typeof(IFilterElementIdRule), typeof(FilterElementIdRule))]
	public class FilterElementIdRule : FilterNumericValueRule, IFilterElementIdRule, IFilterNumericValueRule, IFilterValueRule, IFilterRule
	{
		public FilterElementIdRule(Autodesk.Revit.DB.FilterElementIdRule rule) : base(rule)
		{
		}
		public FilterElementIdRule(IFilterableValueProvider valueProvider, IFilterNumericRuleEvaluator evaluator, IElementId ruleValue) : base(new Autodesk.Revit.DB.FilterElementIdRule(valueProvider.ToRvtDb_FilterableValueProvider(), evaluator.ToRvtDb_FilterNumericRuleEvaluator(), ruleValue.ToRvtDb_ElementId()))
		{
		}
		public IElementId RuleValue
		{
			get
			{
				return RvtFilterElementIdRule.RuleValue.ToCore_Db_IElementId();
			}
			set
			{
				RvtFilterElementIdRule.RuleValue = value.ToRvtDb_ElementId();
			}
		}
		public Autodesk.Revit.DB.FilterElementIdRule RvtFilterElementIdRule
		{
			get
			{
				// This is null when the base rule is not a Revit FilterElementIdRule.
				return base.RvtFilterValueRule as Autodesk.Revit.DB.FilterElementIdRule;
			}
		}
	}
}
