/*
 * A string ends-with evaluator for filter rules; it declares no members.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterStringEndsWith : IFilterStringRuleEvaluator
	{
	}
}
