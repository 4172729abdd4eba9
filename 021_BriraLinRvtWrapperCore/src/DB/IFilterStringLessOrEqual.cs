/*
 * A string less-or-equal evaluator for filter rules; it declares no members.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterStringLessOrEqual : IFilterStringRuleEvaluator
	{
	}
}
