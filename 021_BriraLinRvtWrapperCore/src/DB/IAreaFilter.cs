/*
 * An area filter: a slow element filter with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IAreaFilter : IElementSlowFilter, IElementFilter, IDisposable
	{
	}
}
