/*
 * Lists shell layer sides: Interior is 0 and Exterior is 1.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum ShellLayerType
	{
		Interior,
		Exterior
	}
}
