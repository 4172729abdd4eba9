/*
 * Identifies an element that may sit in a linked model, using host, linked and link-instance ids.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILinkElementId
	{
		IElementId HostElementId { get; }
		IElementId LinkedElementId { get; }
		IElementId LinkInstanceId { get; }
	}
}
