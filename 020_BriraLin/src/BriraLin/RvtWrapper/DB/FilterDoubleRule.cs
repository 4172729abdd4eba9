/*
 * Wraps a Revit floating-point filter rule, either around an existing Revit rule or by building
 * one from a wrapped value provider and evaluator converted to their Revit types. Epsilon and
 * RuleValue read and write straight through to the Revit rule held by the base class.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;
namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.FilterDoubleRule), typeof(IFilterDoubleRule), typeof(FilterDoubleRule))]
	public class FilterDoubleRule : FilterNumericValueRule, IFilterDoubleRule, IFilterNumericValueRule, IFilterValueRule, IFilterRule
	{
		public FilterDoubleRule(Autodesk.Revit.DB.FilterDoubleRule rule) : base(rule)
		{
		}
		public FilterDoubleRule(IFilterableValueProvider valueProvider, IFilterNumericRuleEvaluator evaluator, double ruleValue, double epsilon) : base(new Autodesk.Revit.DB.FilterDoubleRule(valueProvider.ToRvtDb_FilterableValueProvider(), evaluator.ToRvtDb_FilterNumericRuleEvaluator(), ruleValue, epsilon))
		{
		}
		public double Epsilon
		{
			get
			{
				return GetRvtFilterDoubleRule().Epsilon;
			}
			set
			{
				GetRvtFilterDoubleRule().Epsilon = value;
			}
		}
		public double RuleValue
		{
			get
			{
				return GetRvtFilterDoubleRule().RuleValue;
			}
			set
			{
				GetRvtFilterDoubleRule().RuleValue = value;
			}
		}
		private Autodesk.Revit.DB.FilterDoubleRule GetRvtFilterDoubleRule()
		{
			// Casts the rule held by the base class with as, so a rule of another Revit type
			// yields null.
			return base.RvtFilterValueRule as Autodesk.Revit.DB.FilterDoubleRule;
		}
	}
}
