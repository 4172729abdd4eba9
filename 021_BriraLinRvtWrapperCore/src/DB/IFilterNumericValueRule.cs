/*
 * Value rule whose numeric comparison is done by an evaluator that can be replaced.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterNumericValueRule : IFilterValueRule, IFilterRule
	{
		IFilterNumericRuleEvaluator GetEvaluator();
		void SetEvaluator(IFilterNumericRuleEvaluator evaluator);
	}
}
