/*
 * A string contains evaluator for filter rules; it declares no members.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterStringContains : IFilterStringRuleEvaluator
	{
	}
}
