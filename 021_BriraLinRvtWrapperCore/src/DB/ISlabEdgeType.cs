/*
 * A slab edge type: a host-object attributes type with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISlabEdgeType : IHostObjAttributes, IElementType, IElement, IDisposable
	{
	}
}
