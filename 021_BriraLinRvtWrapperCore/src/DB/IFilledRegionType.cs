/*
 * A filled region type with a settable color, fill pattern id and line weight.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilledRegionType : ILineAndTextAttrSymbol, IElementType, IElement, IDisposable
	{
		IColor Color { get; set; }
		IElementId FillPatternId { get; set; }
		int LineWeight { get; set; }
	}
}
