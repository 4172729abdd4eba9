/*
 * An element that holds a fill pattern and returns it on request.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFillPatternElement : IElement, IDisposable
	{
		IFillPattern GetFillPattern();
	}
}
