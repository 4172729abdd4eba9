/*
 * Identifier of an element, read as a plain integer value.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IElementId
	{
		int IntegerValue { get; }
	}
}
