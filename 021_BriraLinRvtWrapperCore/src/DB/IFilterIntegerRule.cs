/*
 * Numeric filter rule whose value to compare against is an integer.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterIntegerRule : IFilterNumericValueRule, IFilterValueRule, IFilterRule
	{
		int RuleValue { get; set; }
	}
}
