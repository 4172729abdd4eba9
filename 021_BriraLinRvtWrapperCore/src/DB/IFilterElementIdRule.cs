/*
 * Numeric filter rule whose value to compare against is an element id.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterElementIdRule : IFilterNumericValueRule, IFilterValueRule, IFilterRule
	{
		IElementId RuleValue { get; set; }
	}
}
