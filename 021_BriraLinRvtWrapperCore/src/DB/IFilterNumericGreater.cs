/*
 * A numeric greater-than evaluator for filter rules; it declares no members.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterNumericGreater : IFilterNumericRuleEvaluator
	{
	}
}
