/*
 * Lists path kinds, from Relative at 0 through Content at 3.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum PathType
	{
		Relative = 0,
		Absolute = 1,
		Server = 2,
		Content = 3
	}
}
