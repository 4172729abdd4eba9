/*
 * A placed instance of a family symbol, with its host, parent component, MEP model, structural
 * usage, flip state and facing direction, original geometry and sub-components.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Structure;
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFamilyInstance : IElement, IDisposable
	{
		IElement Host { get; }
		IElement SuperComponent { get; }
		IMEPModel MEPModel { get; }
		IFamilySymbol Symbol { get; set; }
		StructuralInstanceUsage StructuralUsage { get; set; }
		bool HandFlipped { get; }
		bool FacingFlipped { get; }
		bool CanFlipFacing { get; }
		bool CanFlipHand { get; }
		XYZ FacingOrientation { get; }
		/// <summary>
		/// Original geometry can be read with or without options; the options overload lets callers
		/// choose the detail level and whether references are computed.
		/// </summary>
		IGeometryElement GetOriginalGeometry();
		IGeometryElement GetOriginalGeometry(IOptions options);
		ICollection<IElementId> GetSubComponentIds();
		bool FlipFacing();
		bool FlipHand();
	}
}
