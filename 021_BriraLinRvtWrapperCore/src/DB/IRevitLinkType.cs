/*
 * Declares a link type that reports whether it is loaded and returns a load result from Load.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IRevitLinkType : IElementType, IDisposable
	{
		bool IsLoaded { get; }
		IRevitLinkLoadResult Load();
	}
}
