/*
 * Exposes a Revit fill pattern element through IFillPatternElement, taking the Revit object from
 * the base element and wrapping its pattern in a new FillPattern on each call.
 */
using System;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.FillPatternElement), typeof(IFillPatternElement), typeof(FillPatternElement))]
	public class FillPatternElement : Element, IFillPatternElement, IElement, IDisposable
	{
		public Autodesk.Revit.DB.FillPatternElement RvtFillPatternElement
		{
			get
			{
				// The as cast yields null when the base element is not a Revit FillPatternElement.
				return RvtElement as Autodesk.Revit.DB.FillPatternElement;
			}
		}
		public IFillPattern GetFillPattern()
		{
			return new FillPattern(RvtFillPatternElement.GetFillPattern());
		}
	}
}
