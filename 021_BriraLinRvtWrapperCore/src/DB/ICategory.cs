using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICategory : IAPIObject, IDisposable
	{
		IElementId Id { get; }
		string Name { get; }
	}
}
