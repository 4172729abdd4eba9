using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Face contract with UV evaluation, projection, intersection and triangulation.
	/// </summary>
	public interface IFace : IGeometryObject, IAPIObject, IDisposable
	{
		double Area { get; }
		IEdgeArrayArray EdgeLoops { get; }
		bool HasRegions { get; }
		bool IsTwoSided { get; }
		IElementId MaterialElementId { get; }
		IReference Reference { get; }
		ITransform ComputeDerivatives(IUV p0);
		XYZ ComputeNormal(IUV p0);
		XYZ Evaluate(IUV p0);
		bool get_IsCyclic(int p0);
		double get_Period(int p0);
		IList<IFace> GetRegions();
		IList<ICurveLoop> GetEdgesAsCurveLoops();
		SetComparisonResult Intersect(ICurve p0);
		SetComparisonResult Intersect(ICurve p0, out IIntersectionResultArray p1);
		FaceIntersectionFaceResult Intersect(IFace p0, out ICurve p1);
		IBoundingBoxUV GetBoundingBox();
		bool IsInside(IUV p0);
		bool IsInside(IUV p0, out IIntersectionResult p1);
		IIntersectionResult Project(XYZ p0);
		IMesh Triangulate();
		/// <summary>
		/// The number passed controls how finely the face is triangulated.
		/// </summary>
		IMesh Triangulate(double p0);
		bool IsEqual(IFace p0);
	}
}
