/*
 * A curtain grid: a disposable object that declares no members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICurtainGrid : IAPIObject, IDisposable
	{
	}
}
