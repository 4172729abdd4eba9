/*
 * A value filter rule: a filter rule that declares no members of its own.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterValueRule : IFilterRule
	{
	}
}
