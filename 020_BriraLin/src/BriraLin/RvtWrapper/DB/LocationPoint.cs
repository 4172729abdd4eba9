/*
 * Presents a Revit point-based location as ILocationPoint. It casts the base RvtLocation to
 * Revit's LocationPoint and converts the point through the Application XYZ wrap and unwrap
 * helpers.
 */
using Application = BriraLin.RvtWrapper.ApplicationServices.Application;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
  using Core;

  [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.LocationPoint), typeof(ILocationPoint), typeof(LocationPoint))]
  public class LocationPoint : Location, ILocationPoint
  {
    public Autodesk.Revit.DB.LocationPoint RvtLocationPoint
    {
      get
      {
        // This is an explicit cast, so a non-point location makes every member throw
        // InvalidCastException rather than return null.
        return (Autodesk.Revit.DB.LocationPoint)RvtLocation;
      }
    }

    #region ILocationPoint Members

    public XYZ Point
    {
      get
      {
        return Application.WrapXYZ(this.RvtLocationPoint.Point);
      }
      set
      {
        this.RvtLocationPoint.Point = Application.UnWrapXYZ(value);
      }
    }

    public double Rotation
    {
      get
      {
        return this.RvtLocationPoint.Rotation;
      }
    }

    #endregion
  }
}
