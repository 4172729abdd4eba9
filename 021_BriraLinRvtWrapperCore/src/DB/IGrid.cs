/*
 * A grid element whose layout is given by one curve.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IGrid : IElement, IDisposable
	{
		ICurve Curve { get; }
	}
}
