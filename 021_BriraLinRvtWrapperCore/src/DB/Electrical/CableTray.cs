/*
 * Cable tray contract with its shape enum. A caller can test a rung spacing with IsValidRungSpace
 * before assigning RungSpace.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Electrical {
	public enum CableTrayShape {
		Invalid = 0,
		Channel = 1,
		Ladder = 2,
	}

	public interface ICableTray : ICableTrayConduitBase, IMEPCurve, IHostObject, IElement {
		XYZ CurveNormal {
			get;
			set; }
		double RungSpace {
			get;
			set; }
		CableTrayShape GetShapeType();
		bool IsValidRungSpace(double rungSpace);
	}
}
