using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Base of the wrappers that hold one native API object; Dispose drops that object.
	/// </summary>
	public interface IAPIObject : IDisposable
	{
		bool IsReadOnly { get; }
	}
}
