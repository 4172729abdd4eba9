/*
 * Copy-paste options whose only member registers a duplicate-type-names handler.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICopyPasteOptions
	{
		void SetDuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler);
	}
}
