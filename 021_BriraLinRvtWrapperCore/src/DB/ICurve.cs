using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Abstract curve contract; all geometry and identity members are left to the implementing
	/// wrapper type.
	/// </summary>
	public interface ICurve : IGeometryObject, IAPIObject, IDisposable
	{
		double ApproximateLength { get; }
		bool IsBound { get; }
		bool IsCyclic { get; }
		double Length { get; }
		double Period { get; }
		IReference Reference { get; }
		ICurve Clone();
		ITransform ComputeDerivatives(double p0, bool p1);
		double ComputeNormalizedParameter(double p0);
		double ComputeRawParameter(double p0);
		ICurve CreateTransformed(ITransform p0);
		ICurve CreateReversed();
		ICurve CreateOffset(double p0, XYZ p1);
		double Distance(XYZ p0);
		XYZ Evaluate(double p0, bool p1);
		double GetEndParameter(int p0);
		XYZ GetEndPoint(int p0);
		IReference GetEndPointReference(int p0);
		SetComparisonResult Intersect(ICurve p0);
		/// <summary>
		/// The out overload also returns the individual intersection points, beyond the overall
		/// comparison result.
		/// </summary>
		SetComparisonResult Intersect(ICurve p0, out IIntersectionResultArray p1);
		bool IsInside(double p0);
		bool IsInside(double p0, out int p1);
		/// <summary>
		/// Turns the curve into a bounded one between the two given parameters.
		/// </summary>
		void MakeBound(double p0, double p1);
		void MakeUnbound();
		IIntersectionResult Project(XYZ p0);
		IList<XYZ> Tessellate();
		/// <summary>
		/// Whether the curve lies in a sketch's plane as a 2D curve (a host's curves are 3D), and whether a 2D
		/// curve is taken the other way round.
		/// </summary>
		bool IsCurve2D { get; }
		bool Reversed { get; set; }
		/// <summary>Whether the curve is a straight line, and whether it is not (an arc or another curve).</summary>
		bool IsLine { get; }
		bool IsCurve { get; }
	}
}
