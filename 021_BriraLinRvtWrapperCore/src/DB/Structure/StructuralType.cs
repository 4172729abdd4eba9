/*
 * Enums for the structural usage of instances, the structural element type and wall usage.
 */
namespace BriraLin.RvtWrapper.Core.DB.Structure {

	public enum StructuralInstanceUsage {
		Undefined = 0,
		Wall = 1,
		Column = 2,
		Girder = 3,
		Joist = 4,
		Purlin = 5,
		Other = 6,
		Brace = 7,
		HorizontalBracing = 8,
		KickerBracing = 9,
		Automatic = 10,
		TrussChord = 11,
		TrussWeb = 12,
	}

	/// <summary>
	/// Brace is 2 here but StructuralInstanceUsage.Brace is 7, so converting between these enums by
	/// number gives mismatched members.
	/// </summary>
	public enum StructuralType {
		NonStructural = 0,
		Beam = 1,
		Brace = 2,
		Column = 3,
		Footing = 4,
		UnknownFraming = 5,
	}

	public enum StructuralWallUsage {
		NonBearing = 0,
		Bearing = 1,
		Shear = 2,
		Combined = 3,
	}
}
