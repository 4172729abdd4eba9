/*
 * A roof type: a host-object attributes type with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IRoofType : IHostObjAttributes, IElementType, IElement, IDisposable
	{
	}
}
