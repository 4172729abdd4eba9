/*
 * A flex pipe type: an MEP curve type with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{
	public interface IFlexPipeType : IMEPCurveType, IHostObjAttributes, IElementType, IElement, IDisposable
	{
	}
}
