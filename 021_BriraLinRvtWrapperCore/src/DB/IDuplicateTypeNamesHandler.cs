/*
 * Callback that decides what to do when duplicate type names are found and returns the chosen
 * action.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDuplicateTypeNamesHandler
	{
		DuplicateTypeAction OnDuplicateTypeNamesFound(IDuplicateTypeNamesHandlerArgs p0);
	}
}
