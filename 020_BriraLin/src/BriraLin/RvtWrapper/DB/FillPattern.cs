/*
 * Wraps a Revit fill pattern so callers see it through IFillPattern, with IsSolidFill read
 * straight from the wrapped object.
 */
using System;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RvtWrapper.DB
{
	public class FillPattern : IFillPattern, IDisposable
	{
		private Autodesk.Revit.DB.FillPattern rvtFillPattern;
		public Autodesk.Revit.DB.FillPattern RvtFillPattern
		{
			get
			{
				return rvtFillPattern;
			}
			private set
			{
				// A pattern that Revit reports as no longer valid is stored as null instead of
				// kept.
				if (value != null && !value.IsValidObject)
				{
					value = null;
				}
				rvtFillPattern = value;
			}
		}
		public FillPattern(Autodesk.Revit.DB.FillPattern fillPattern)
		{
			RvtFillPattern = fillPattern;
		}
		public void Dispose()
		{
		}
		public bool IsSolidFill
		{
			get
			{
				return RvtFillPattern.IsSolidFill;
			}
		}
	}
}
