/*
 * A bounding-box intersection filter: a quick element filter that adds no members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IBoundingBoxIntersectsFilter : IElementQuickFilter, IElementFilter, IDisposable
	{
	}
}
