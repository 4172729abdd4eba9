/*
 * A 3D view: a view element that declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IView3D : IView, IElement, IDisposable
	{
	}
}
