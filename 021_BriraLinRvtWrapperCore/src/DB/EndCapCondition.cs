/*
 * End cap choices: none, exterior or interior; NoEndCap is the default 0.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum EndCapCondition
	{
		NoEndCap = 0,
		Exterior = 1,
		Interior = 2,
	}
}
