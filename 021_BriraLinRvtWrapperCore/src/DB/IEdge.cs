/*
 * An edge of solid geometry, evaluated by parameter either in 3D or on one of its faces and
 * tessellated either way. It can be turned into a curve, optionally one taken along a given face.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IEdge : IGeometryObject, IAPIObject, IDisposable
	{
		double ApproximateLength { get; }
		IReference Reference { get; }
		ICurve AsCurve();
		ICurve AsCurveFollowingFace(IFace face);
		ITransform ComputeDerivatives(double parameter);
		XYZ Evaluate(double parameter);
		IUV EvaluateOnFace(double parameter, IFace face);
		IReference GetEndPointReference(int index);
		IFace GetFace(int index);
		IList<XYZ> Tessellate();
		IList<IUV> TessellateOnFace(IFace face);
	}
}
