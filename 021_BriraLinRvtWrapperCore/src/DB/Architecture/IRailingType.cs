/*
 * Railing type contract with no members of its own, only inherited ones.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Architecture
{
	public interface IRailingType : IElementType, IElement, IDisposable
	{
	}
}
