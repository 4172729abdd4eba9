/*
 * Filter rule that wraps an inner rule, which can be read and replaced.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterInverseRule : IFilterRule
	{
		IFilterRule GetInnerRule();
		void SetInnerRule(IFilterRule innerRule);
	}
}
