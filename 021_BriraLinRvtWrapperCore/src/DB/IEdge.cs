using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Edge of a face; evaluation and tessellation are offered both in 3D and in a face's UV space.
	/// </summary>
	public interface IEdge : IGeometryObject, IAPIObject, IDisposable
	{
		double ApproximateLength { get; }
		IReference Reference { get; }
		ICurve AsCurve();
		ICurve AsCurveFollowingFace(IFace p0);
		ITransform ComputeDerivatives(double p0);
		XYZ Evaluate(double p0);
		IUV EvaluateOnFace(double p0, IFace p1);
		IReference GetEndPointReference(int p0);
		/// <summary>
		/// The index picks one of the faces that meet at this edge.
		/// </summary>
		IFace GetFace(int p0);
		IList<XYZ> Tessellate();
		IList<IUV> TessellateOnFace(IFace p0);
	}
}
