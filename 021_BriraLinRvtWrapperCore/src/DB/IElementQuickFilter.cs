/*
 * The quick-filter base, extended here by the category, class and bounding-box filters.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IElementQuickFilter : IElementFilter, IDisposable
	{
	}
}
