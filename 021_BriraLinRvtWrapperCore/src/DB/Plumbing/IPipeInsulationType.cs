/*
 * A pipe insulation type: an element type with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{
	public interface IPipeInsulationType : IElementType, IElement, IDisposable
	{
	}
}
