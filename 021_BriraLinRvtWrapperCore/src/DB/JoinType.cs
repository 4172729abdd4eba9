/*
 * Lists join kinds. None is -1, so Abut is 0 and Extension is 3.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum JoinType
	{
		None = -1,
		Abut,
		Miter,
		SquareOff,
		Extension
	}
}
