/*
 * Base filter rule that decides whether a given element passes.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterRule
	{
		bool IsValidObject { get; }
		bool ElementPasses(IElement element);
	}
}
