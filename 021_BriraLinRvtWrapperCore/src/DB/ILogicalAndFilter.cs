/*
 * A logical AND element filter; it declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILogicalAndFilter : IElementFilter, IDisposable
	{
	}
}
