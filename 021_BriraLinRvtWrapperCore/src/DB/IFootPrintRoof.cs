using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Slope, offset and angle are set for each footprint edge curve.
	/// </summary>
	public interface IFootPrintRoof : IRoofBase, IHostObject, IElement, IDisposable
	{
		ICurtainGridSet CurtainGrids { get; }
		void set_DefinesSlope(IModelCurve p0, bool p1);
		void set_Offset(IModelCurve p0, double p1);
		void set_SlopeAngle(IModelCurve p0, double p1);
	}
}
