using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// A parameter binding; the instance binding is its one kind used here.
	/// </summary>
	public interface IBinding : IAPIObject, IDisposable
	{
	}
}
