/*
 * Stairs landing whose base elevation is its only settable value. Thickness, the automatic flag,
 * supports, footprint, path and owning stairs are read-only.
 */
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Architecture {

	public interface IStairsLanding : IElement {
		double BaseElevation {
			set;
			get; }
		bool IsAutomaticLanding {
			get; }
		double Thickness {
			get; }
		IList<IElementId> GetAllSupports();
		ICurveLoop GetFootprintBoundary();
		IStairs GetStairs();
		ICurveLoop GetStairsPath();
	}
}
