/*
 * Wraps a Revit polyline as a geometry object and adds only a typed accessor to the underlying
 * object.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB {
  [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.PolyLine), typeof(IPolyLine), typeof(PolyLine))]
  public class PolyLine : GeometryObject, IPolyLine {
    public Autodesk.Revit.DB.PolyLine RvtPolyLine { get => (Autodesk.Revit.DB.PolyLine)base.RvtObject; }
  }
}
