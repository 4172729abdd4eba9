using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Base of the element filters that a collector or a logical filter takes.
	/// </summary>
	public interface IElementFilter : IDisposable
	{
	}
}
