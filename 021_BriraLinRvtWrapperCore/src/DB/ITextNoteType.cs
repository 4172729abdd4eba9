/*
 * A text note type: a line-and-text attribute symbol with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ITextNoteType : ILineAndTextAttrSymbol, IElementType, IElement, IDisposable
	{
	}
}
