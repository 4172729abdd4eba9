/*
 * A duct type: an MEP curve type that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Mechanical
{
	public interface IDuctType : IMEPCurveType, IHostObjAttributes, IElementType, IElement, IDisposable
	{
	}
}
