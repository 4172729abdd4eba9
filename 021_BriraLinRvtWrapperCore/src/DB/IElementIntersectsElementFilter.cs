/*
 * An element-intersects-element filter: a slow filter that adds no members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IElementIntersectsElementFilter : IElementSlowFilter, IElementFilter, IDisposable
	{
	}
}
