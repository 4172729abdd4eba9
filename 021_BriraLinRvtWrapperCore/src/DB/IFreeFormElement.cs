/*
 * A free-form element: a disposable element that declares no members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFreeFormElement : IElement, IDisposable
	{
	}
}
