namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Result of a projection or intersection, giving a point, distances and parameters.
	/// </summary>
	public interface IIntersectionResult
	{
		double Distance { get; }
		IEdge EdgeObject { get; }
		double EdgeParameter { get; }
		double Parameter { get; }
		IUV UVPoint { get; }
		XYZ XYZPoint { get; }
		/// <summary>The point of the result (another name of XYZPoint).</summary>
		XYZ Point { get; }
	}
}
