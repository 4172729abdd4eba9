/*
 * An instance element that reports the transform placing it.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IInstance : IElement, IDisposable
	{
		ITransform GetTransform();
	}
}
