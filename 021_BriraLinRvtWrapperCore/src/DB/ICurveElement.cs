/*
 * An element whose geometry is a single curve that can be read and replaced.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICurveElement : IElement, IDisposable
	{
		ICurve GeometryCurve { get; set; }
	}
}
