/*
 * Wraps a Revit wall type, reading its kind and width from the element type held by the base
 * class.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
	using DB = Autodesk.Revit.DB;

	[Mappings.WrapperMapping (typeof (DB.WallType), typeof (IWallType), typeof (WallType))]
	public class WallType : HostObjAttributes, IWallType
	{
		public DB.WallType RvtWallType => (DB.WallType)RvtElementType;
		/// <summary>
		/// Casts by numeric value, so WallKind must mirror Revit's enum values.
		/// </summary>
		public WallKind Kind => (WallKind)RvtWallType.Kind;
		public double Width => RvtWallType.Width;
	}
}
