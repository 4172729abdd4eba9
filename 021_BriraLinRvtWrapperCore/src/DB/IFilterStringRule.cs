/*
 * String filter rule that holds a rule string and a replaceable string evaluator.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterStringRule : IFilterValueRule, IFilterRule
	{
		string RuleString { get; set; }

		void SetEvaluator(IFilterStringRuleEvaluator evaluator);

		IFilterStringRuleEvaluator GetEvaluator();
	}
}
