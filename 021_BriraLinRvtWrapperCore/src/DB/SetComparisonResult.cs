namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Flags-like values: Equal is Subset and Superset together, BothEmpty is LeftEmpty and RightEmpty together.
	/// </summary>
	public enum SetComparisonResult
	{
		LeftEmpty = 2,
		RightEmpty = 4,
		BothEmpty = 6,
		Subset = 8,
		Superset = 16,
		Equal = 24,
		Disjoint = 32,
		Overlap = 64,
	}
}
