/*
 * A filled region element with boundary curve loops, a masking flag and a settable line style.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilledRegion : IElement, IDisposable
	{
		bool IsMasking { get; }
		IList<ICurveLoop> GetBoundaries();
		void SetLineStyleId(IElementId lineStyleId);
	}
}
