/*
 * A logical OR element filter; it declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILogicalOrFilter : IElementFilter, IDisposable
	{
	}
}
