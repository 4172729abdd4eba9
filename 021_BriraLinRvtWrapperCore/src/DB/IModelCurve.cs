/*
 * A model curve element that reports whether it is a reference line and can be changed into one.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IModelCurve : ICurveElement, IElement, IDisposable
	{
		bool IsReferenceLine { get; }
		void ChangeToReferenceLine();
	}
}
