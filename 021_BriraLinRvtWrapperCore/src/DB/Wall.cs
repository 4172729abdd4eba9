/*
 * Wall location line and wall kind enums; WallKind.Unknown is -1, so the default WallKind is
 * Basic.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB
{
	public enum WallLocationLine {
		WallCenterline = 0,
		CoreCenterline = 1,
		FinishFaceExterior = 2,
		FinishFaceInterior = 3,
		CoreExterior = 4,
		CoreInterior = 5,
	}

	public enum WallKind {
		Unknown = -1,
		Basic = 0,
		Curtain = 1,
		Stacked = 2,
	}
}
