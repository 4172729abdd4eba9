/*
 * Lists link load outcomes with explicit values 0 to 8. Uninitialized, at 0, is the type's
 * default.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum RevitLinkLoadResultType
	{
		Uninitialized = 0,
		LinkLoaded = 1,
		LinkNotFound = 2,
		LinkNotOpenable = 3,
		LinkOpenAsHost = 4,
		SameModelAsHost = 5,
		SameCentralModelAsHost = 6,
		LinkNotLoadedOtherError = 7,
		LinkMayBeUpgraded = 8
	}
}
