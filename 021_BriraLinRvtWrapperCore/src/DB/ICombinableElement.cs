/*
 * A combinable element: an element that declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICombinableElement : IElement, IDisposable
	{
	}
}
