/*
 * A footprint roof with curtain grids; slope definition, offset and slope angle are each set for a
 * given model curve.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFootPrintRoof : IRoofBase, IHostObject, IElement, IDisposable
	{
		ICurtainGridSet CurtainGrids { get; }
		void set_DefinesSlope(IModelCurve curve, bool value);
		void set_Offset(IModelCurve curve, double value);
		void set_SlopeAngle(IModelCurve curve, double value);
	}
}
