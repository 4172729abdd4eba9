/*
 * A string begins-with evaluator for filter rules; it declares no members.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterStringBeginsWith : IFilterStringRuleEvaluator
	{
	}
}
