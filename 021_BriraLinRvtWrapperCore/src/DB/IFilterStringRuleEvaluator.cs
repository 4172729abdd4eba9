/*
 * Compares a string with the rule string, either with or without case sensitivity.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterStringRuleEvaluator
	{
		bool IsValidObject { get; }
		bool Evaluate(string value, string ruleValue, bool caseSensitive);
	}
}
