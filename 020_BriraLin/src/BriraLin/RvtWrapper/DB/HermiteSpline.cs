/*
 * Adds to the Curve wrapper only a typed view of its geometry; RvtHermiteSpline throws
 * InvalidCastException if the wrapped curve is some other kind.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.HermiteSpline), typeof(BriraLin.RvtWrapper.Core.DB.IHermiteSpline), typeof(BriraLin.RvtWrapper.DB.HermiteSpline))]
	public class HermiteSpline : Curve, IHermiteSpline
	{
		internal Autodesk.Revit.DB.HermiteSpline RvtHermiteSpline
		{
			get { return (Autodesk.Revit.DB.HermiteSpline)this.RvtGeometryObject; }
		}
	}
}
