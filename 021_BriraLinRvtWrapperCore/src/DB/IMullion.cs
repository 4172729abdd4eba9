/*
 * A mullion: a family instance that declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IMullion : IFamilyInstance, IElement, IDisposable
	{
	}
}
