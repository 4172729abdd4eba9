/*
 * Gutter type contract with no members of its own, only inherited ones.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Architecture
{
	public interface IGutterType : IHostedSweepType, IHostObjAttributes, IElementType, IElement, IDisposable
	{
	}
}
