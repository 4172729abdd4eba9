/*
 * Declares the outcome of a link load as an element id and a RevitLinkLoadResultType code.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IRevitLinkLoadResult : IDisposable
	{
		IElementId ElementId { get; }
		RevitLinkLoadResultType LoadResult { get; }
	}
}
