/*
 * A connector: a disposable object that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IConnector : IAPIObject, IDisposable
	{
	}
}
