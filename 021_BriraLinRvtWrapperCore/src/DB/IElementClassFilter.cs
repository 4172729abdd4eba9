/*
 * A class filter: a quick element filter that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IElementClassFilter : IElementQuickFilter, IElementFilter, IDisposable
	{
	}
}
