/*
 * A panel type: a family symbol that declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPanelType : IFamilySymbol, IElementType, IElement, IDisposable
	{
	}
}
