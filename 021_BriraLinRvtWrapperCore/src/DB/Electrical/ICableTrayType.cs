/*
 * Cable tray type with a settable bend multiplier that can first be tested through
 * IsValidBendMultiplier; it extends no element interface.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Electrical {
	public interface ICableTrayType {
		double BendMultiplier {
			get;
			set; }
		bool IsWithFitting {
			get; }
		CableTrayShape ShapeType {
			get; }
		bool IsValidBendMultiplier(double multiplier);
	}
}
