/*
 * A slow element filter that selects elements by the curve element type it reports.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICurveElementFilter : IElementSlowFilter, IElementFilter, IDisposable
	{
		CurveElementType CurveElementType { get; }
	}
}
