/*
 * A flex duct type: an MEP curve type with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Mechanical
{
	public interface IFlexDuctType : IMEPCurveType, IHostObjAttributes, IElementType, IElement, IDisposable
	{
	}
}
