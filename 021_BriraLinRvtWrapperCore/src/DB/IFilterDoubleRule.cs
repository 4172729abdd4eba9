/*
 * Numeric filter rule on a double value, which is compared within a settable epsilon.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterDoubleRule : IFilterNumericValueRule, IFilterValueRule, IFilterRule
	{
		double Epsilon { get; set; }
		double RuleValue { get; set; }
	}
}
