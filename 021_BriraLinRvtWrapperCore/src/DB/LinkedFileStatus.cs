/*
 * Lists the states of a linked file. Invalid is -1 and the rest run from 0 to 4.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum LinkedFileStatus
	{
		Invalid = -1,
		Loaded = 0,
		Unloaded = 1,
		Imported = 2,
		NotFound = 3,
		CanBeUpgraded = 4
	}
}
