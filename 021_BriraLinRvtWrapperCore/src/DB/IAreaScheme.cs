/*
 * An area scheme: a disposable element that declares no members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IAreaScheme : IElement, IDisposable
	{
	}
}
