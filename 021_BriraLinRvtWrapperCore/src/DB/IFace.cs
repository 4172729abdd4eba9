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
		/// <summary>
		/// How the face is turned: up, down, upright (an elevation face) or inclined (along a stair's index).
		/// </summary>
		FaceDirectionType FaceDirectionType { get; }
		/// <summary>
		/// 1 for a face turned up, -1 for one turned down, 0 for an upright or inclined one.
		/// </summary>
		int FaceRole { get; }
		/// <summary>
		/// The start and end points of the first edge of the outer loop.
		/// </summary>
		XYZ point1 { get; }
		XYZ point2 { get; }
		/// <summary>
		/// The corners of the outer loop, in its order.
		/// </summary>
		IList<XYZ> PointList { get; }
		/// <summary>
		/// The unit normal at the middle of the face's parameter box.
		/// </summary>
		XYZ NormalPoint { get; }
	}

	/// <summary>
	/// How a face is turned.
	/// </summary>
	public enum FaceDirectionType
	{
		Up,
		Down,
		ElevationDirection,
		IndexDirction
	}
}
