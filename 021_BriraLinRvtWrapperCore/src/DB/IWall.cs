using System;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB.Structure;
using BriraLin.RvtWrapper.Core.DB.Mechanical;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IWall : IHostObject, IDisposable
	{
        StructuralWallUsage StructuralUsage { get; set; }
		IWallType WallType { get; set;} 
		/// <summary>
		/// Width is read-only here; IWallType also exposes a Width.
		/// </summary>
		double Width { get; }
		XYZ Orientation { get; }
		ICurtainGrid CurtainGrid { get; }
		/// <summary>
		/// Returns the ids of the members of a stacked wall.
		/// </summary>
		IEnumerable<IElementId> GetStackedWallMemberIds();
		/// <summary>
		/// Flips the wall: its exterior and interior faces swap sides about its location line.
		/// </summary>
		void Flip();
	}
}
