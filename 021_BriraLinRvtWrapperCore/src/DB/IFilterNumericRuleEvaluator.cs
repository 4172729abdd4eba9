/*
 * Compares a value with a rule value: integers are compared directly and doubles within an
 * epsilon.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterNumericRuleEvaluator
	{
		bool IsValidObject { get; }
		bool Evaluate(int value, int ruleValue);
		bool Evaluate(double value, double ruleValue, double epsilon);
	}
}
