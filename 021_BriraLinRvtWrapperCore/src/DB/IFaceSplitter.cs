/*
 * A face-splitting element that exposes the id of the element it splits.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFaceSplitter : IElement, IDisposable
	{
		IElementId SplitElementId { get; }
	}
}
