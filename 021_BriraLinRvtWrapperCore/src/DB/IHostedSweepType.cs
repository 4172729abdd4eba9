/*
 * A hosted sweep type: a host-object attributes type with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IHostedSweepType : IHostObjAttributes, IElementType, IElement, IDisposable
	{
	}
}
