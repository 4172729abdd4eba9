/*
 * A group type: an element type that declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IGroupType : IElementType, IElement, IDisposable
	{
	}
}
