/*
 * Room tag type contract: a family symbol adding no members.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Architecture
{
	public interface IRoomTagType : IFamilySymbol, IElementType, IElement, IDisposable
	{
	}
}
