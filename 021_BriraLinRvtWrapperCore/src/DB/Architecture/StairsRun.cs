/*
 * Stairs run contract with its justification and style enums. A run reads and sets its elevations,
 * width, riser ends, extensions and location-line justification, and reports its style, riser and
 * tread counts and height. It returns its supports as all, left or right id lists, its footprint
 * and path as curve loops, and its parent stairs, so a run and its stairs can be reached from each
 * other.
 */
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Architecture {
	public enum StairsRunJustification {
		Left = 0,
		Center = 1,
		Right = 2,
		LeftExterior = 3,
		RightExterior = 4,
	}

	/// <summary>
	/// Values start at 1, so default(StairsRunStyle), which is 0, matches no named member.
	/// </summary>
	public enum StairsRunStyle {
		Winder = 1,
		Sketched = 2,
		Straight = 3,
		Spiral = 4,
	}

	public interface IStairsRun : IElement {
		int ActualRisersNumber {
			get; }
		double ActualRunWidth {
			set;
			get; }
		int ActualTreadsNumber {
			get; }
		double BaseElevation {
			set;
			get; }
		bool BeginsWithRiser {
			get;
			set; }
		bool EndsWithRiser {
			get;
			set; }
		double ExtensionBelowRiserBase {
			set;
			get; }
		double ExtensionBelowTreadBase {
			set;
			get; }
		double Height {
			get; }
		StairsRunJustification LocationLineJustification {
			set;
			get; }
		StairsRunStyle StairsRunStyle {
			get; }
		double TopElevation {
			get;
			set; }
		IList<IElementId> GetAllSupports();
		ICurveLoop GetFootprintBoundary();
		IList<IElementId> GetLeftSupports();
		IReference GetNumberSystemReference(StairsNumberSystemReferenceOption referenceOption);
		IList<IElementId> GetRightSupports();
		IStairs GetStairs();
		ICurveLoop GetStairsPath();
	}
}
