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
		ITransform ComputeDerivatives(double position, bool normalized);
		double ComputeNormalizedParameter(double param);
		double ComputeRawParameter(double param);
		ICurve CreateTransformed(ITransform viewTransform);
		ICurve CreateReversed();
		ICurve CreateOffset(double offsetDist, XYZ referenceVector);
		double Distance(XYZ point);
		XYZ Evaluate(double param, bool normalized);
		double GetEndParameter(int endIndex);
		XYZ GetEndPoint(int index);
		IReference GetEndPointReference(int index);
		SetComparisonResult Intersect(ICurve curve);
		/// <summary>
		/// The out overload also returns the individual intersection points, beyond the overall
		/// comparison result.
		/// </summary>
		SetComparisonResult Intersect(ICurve curve, out IIntersectionResultArray resultArray);
		bool IsInside(double parameter);
		bool IsInside(double parameter, out int isAtEndPoint);
		/// <summary>
		/// Turns the curve into a bounded one between the two given parameters.
		/// </summary>
		void MakeBound(double parameter0, double parameter1);
		void MakeUnbound();
		IIntersectionResult Project(XYZ point);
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
