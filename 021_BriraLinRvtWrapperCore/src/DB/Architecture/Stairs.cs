/*
 * Stairs contracts. The stairs element reports actual riser and tread counts and dimensions beside
 * a settable desired riser count and height. It lists its railings, landings, runs and supports as
 * element ids, not as objects, so callers must resolve each id themselves.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Architecture {

	/// <summary>
	/// Passed to IStairsRun.GetNumberSystemReference to pick which reference position is returned.
	/// </summary>
	public enum StairsNumberSystemReferenceOption {
		Center = 0,
		Left = 1,
		Right = 2,
		LeftQuarter = 3,
		RightQuarter = 4,
	}

	public interface IStairs : IElement {
		IStairsType StairsType {
			get; }
		double ActualRiserHeight {
			get; }
		int ActualRisersNumber {
			get; }
		double ActualTreadDepth {
			get;
			set; }
		int ActualTreadsNumber {
			get; }
		double BaseElevation {
			get; }
		int DesiredRisersNumber {
			get;
			set; }
		double Height {
			get;
			set; }
		int NumberOfStories {
			get; }
		double TopElevation {
			get; }
		ICollection<IElementId> GetAssociatedRailings();
		ICollection<IElementId> GetStairsLandings();
		ICollection<IElementId> GetStairsRuns();
		ICollection<IElementId> GetStairsSupports();
		bool IsInEditMode();
	}
}
