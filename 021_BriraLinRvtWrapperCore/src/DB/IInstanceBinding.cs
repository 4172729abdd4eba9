/*
 * An instance binding: a binding that declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IInstanceBinding : IBinding, IAPIObject, IDisposable
	{
	}
}
