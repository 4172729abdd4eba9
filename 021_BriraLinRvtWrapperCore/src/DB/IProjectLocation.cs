/*
 * A project location: an instance element with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IProjectLocation : IInstance, IElement, IDisposable
	{
	}
}
