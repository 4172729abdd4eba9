/*
 * Presents a Revit curve-based location as ILocationCurve, and the mapping attribute registers it
 * for Revit's LocationCurve. Each member casts the base RvtLocation, calls Revit, and converts
 * results and arguments through the Application wrap and unwrap helpers.
 */
using Application = BriraLin.RvtWrapper.ApplicationServices.Application;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
  using Core;

  [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.LocationCurve), typeof(ILocationCurve), typeof(LocationCurve))]
  public class LocationCurve : Location, ILocationCurve
  {
    public Autodesk.Revit.DB.LocationCurve RvtLocationCurve
    {
      get
      {
        // This is an explicit cast, so a location that is not a curve throws InvalidCastException
        // on first use.
        return (Autodesk.Revit.DB.LocationCurve)RvtLocation;
      }
    }

    #region ILocationCurve Members

    public IElementArray get_ElementsAtJoin(int endIndex)
    {
      return Application.WrapElementArray(this.RvtLocationCurve.get_ElementsAtJoin(endIndex));
    }

    /// <summary>
    /// JoinType is cast by numeric value in both directions, so the wrapper's enum must match
    /// Revit's values. endIndex selects the curve end and is passed through unchanged.
    /// </summary>
    public JoinType get_JoinType(int endIndex)
    {
      return (JoinType)this.RvtLocationCurve.get_JoinType(endIndex);
    }

    public void set_JoinType(int endIndex, JoinType value)
    {
      this.RvtLocationCurve.set_JoinType(endIndex, (Autodesk.Revit.DB.JoinType)value);
    }

    public ICurve Curve
    {
      get
      {
        return Application.WrapCurve(this.RvtLocationCurve.Curve);
      }
      set
      {
        this.RvtLocationCurve.Curve = Application.UnWrapCurve(value);
      }
    }

    #endregion
  }
}
