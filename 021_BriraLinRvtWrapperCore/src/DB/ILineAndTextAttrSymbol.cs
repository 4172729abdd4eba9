/*
 * A line-and-text attribute symbol: an element type with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILineAndTextAttrSymbol : IElementType, IElement, IDisposable
	{
	}
}
