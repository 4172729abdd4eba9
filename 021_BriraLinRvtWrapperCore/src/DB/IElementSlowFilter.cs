/*
 * The slow-filter base, extended here by the area and element-intersection filters.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IElementSlowFilter : IElementFilter, IDisposable
	{
	}
}
