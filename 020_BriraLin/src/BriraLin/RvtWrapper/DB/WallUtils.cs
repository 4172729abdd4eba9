/*
 * Exposes Revit's wall-join controls for either end of a wall, unwrapping each IWall to its Revit
 * wall and passing the end index through unchanged.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.DB
{
	using DB = Autodesk.Revit.DB;

	/// <summary>
	/// MEF shares a single instance among all importers in the container, which works because the
	/// class holds no state.
	/// </summary>
	[PartCreationPolicy (CreationPolicy.Shared)]
	[Export (typeof (IWallUtils))]
	public class WallUtils : IWallUtils
	{
		public void AllowWallJoinAtEnd(IWall wall, int end)
		{
            // Casting to the concrete Wall means any other IWall implementation throws
            // InvalidCastException.
            DB.WallUtils.AllowWallJoinAtEnd(((Wall)wall).RvtWall, end);
		}

		public void DisallowWallJoinAtEnd(IWall wall, int end)
		{
            DB.WallUtils.DisallowWallJoinAtEnd(((Wall)wall).RvtWall, end);
		}

		public bool IsWallJoinAllowedAtEnd(IWall wall, int end)
		{
            return DB.WallUtils.IsWallJoinAllowedAtEnd(((Wall)wall).RvtWall, end);
		}
	}
}
