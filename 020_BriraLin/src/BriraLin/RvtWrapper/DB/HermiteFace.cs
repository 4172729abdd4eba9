/*
 * Adds to the Face wrapper only a typed view of its geometry; the cast throws if the wrapped
 * object is not a HermiteFace.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.HermiteFace), typeof(BriraLin.RvtWrapper.Core.DB.IHermiteFace), typeof(BriraLin.RvtWrapper.DB.HermiteFace))]
	public class HermiteFace : Face, IHermiteFace
	{
		internal Autodesk.Revit.DB.HermiteFace RvtHermiteFace
		{
			get { return (Autodesk.Revit.DB.HermiteFace)this.RvtGeometryObject; }
		}
	}
}
