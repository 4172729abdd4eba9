/*
 * A bounding-box inside filter: a quick element filter that adds no members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IBoundingBoxIsInsideFilter : IElementQuickFilter, IElementFilter, IDisposable
	{
	}
}
