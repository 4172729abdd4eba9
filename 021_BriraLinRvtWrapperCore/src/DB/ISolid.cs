/*
 * Declares a solid with its edges, faces, surface area, volume, centroid, bounding box and a
 * clone. It can be intersected with a curve, and the options passed in pick which segments are
 * kept.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISolid : IGeometryObject,  IDisposable
	{
		  IEdgeArray Edges { get; }
		  IFaceArray Faces { get; }
		  double SurfaceArea { get; }
		  double Volume { get; }

		  XYZ ComputeCentroid();
		  IBoundingBoxXYZ GetBoundingBox();
		  ISolidCurveIntersection IntersectWithCurve(ICurve curve, ISolidCurveIntersectionOptions options);
          ISolid Clone();
	}
}
