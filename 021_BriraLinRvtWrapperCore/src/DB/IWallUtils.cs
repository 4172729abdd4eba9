/*
 * Declares join control at a wall end chosen by an int: allow, disallow or query it.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IWallUtils
	{
		void AllowWallJoinAtEnd(IWall wall, int end);
		void DisallowWallJoinAtEnd(IWall wall, int end);
		bool IsWallJoinAllowedAtEnd(IWall wall, int end);
	}
}
