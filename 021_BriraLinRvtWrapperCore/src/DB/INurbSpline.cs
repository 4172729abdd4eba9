/*
 * A NURBS curve with degree, control points, knots and weights; control points and weights are
 * replaced together in one call.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface INurbSpline : ICurve, IGeometryObject, IAPIObject, IDisposable
	{
		IList<XYZ> CtrlPoints { get; }
		int Degree { get; }
		bool IsClosed { get; set; }
		bool IsRational { get; }
		IList<double> Knots { get; set; }
		IList<double> Weights { get; }
		void SetControlPointsAndWeights(IList<XYZ> ctrlPoints, IList<double> weights);
	}
}
