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
		ITransform ComputeDerivatives(IUV point);
		XYZ ComputeNormal(IUV point);
		XYZ Evaluate(IUV point);
		bool get_IsCyclic(int direction);
		double get_Period(int direction);
		IList<IFace> GetRegions();
		IList<ICurveLoop> GetEdgesAsCurveLoops();
		SetComparisonResult Intersect(ICurve curve);
		SetComparisonResult Intersect(ICurve curve, out IIntersectionResultArray results);
		FaceIntersectionFaceResult Intersect(IFace face, out ICurve resultCurve);
		IBoundingBoxUV GetBoundingBox();
		bool IsInside(IUV point);
		bool IsInside(IUV point, out IIntersectionResult intersectionResult);
		IIntersectionResult Project(XYZ point);
		IMesh Triangulate();
		/// <summary>
		/// The number passed controls how finely the face is triangulated.
		/// </summary>
		IMesh Triangulate(double levelOfDetail);
		bool IsEqual(IFace other);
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
