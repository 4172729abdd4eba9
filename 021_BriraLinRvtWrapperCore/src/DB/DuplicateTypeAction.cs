/*
 * What to do when copied types clash: abort or use destination types.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum DuplicateTypeAction
	{
		Abort = 0,
		UseDestinationTypes = 1,
	}
}
