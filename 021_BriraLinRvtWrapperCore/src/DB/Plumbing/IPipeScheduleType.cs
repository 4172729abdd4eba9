/*
 * A pipe schedule type: an element type with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{
	public interface IPipeScheduleType : IElementType, IElement, IDisposable
	{
	}
}
