/*
 * A fill pattern that exposes only whether it is a solid fill.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFillPattern : IDisposable
	{
		bool IsSolidFill { get; }
	}
}
