/*
 * Adapts a Revit plane to IPlane, either by wrapping an existing plane or by creating one from
 * wrapper points. The Revit plane is built once in a constructor and kept in a field. Each
 * property then converts the matching Revit vector into the wrapper XYZ type when read.
 */
using System;
using System.Text;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace PlaneWrappers {
  internal class PlaneWrapper : IPlane {
    private Autodesk.Revit.DB.Plane rvtPlane;
    internal Autodesk.Revit.DB.Plane GetRvtPlane() => rvtPlane;
    /// <summary>
    /// Revit's CreateByNormalAndOrigin takes the normal first, so arg0 is the normal and arg1 the
    /// origin. Both are converted to Revit XYZ before the call.
    /// </summary>
    public PlaneWrapper(BriraLin.RvtWrapper.Core.DB.XYZ arg0, BriraLin.RvtWrapper.Core.DB.XYZ arg1) => Utils.WP(() => rvtPlane = Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(
        Utils.Convert(arg0), Utils.Convert(arg1)));
    /// <summary>
    /// Builds the plane through the three converted points, passed in the order given.
    /// </summary>
    public PlaneWrapper(BriraLin.RvtWrapper.Core.DB.XYZ arg0, BriraLin.RvtWrapper.Core.DB.XYZ arg1, BriraLin.RvtWrapper.Core.DB.XYZ arg2) 
      => Utils.WP(() => rvtPlane = Autodesk.Revit.DB.Plane.CreateByThreePoints(
        Utils.Convert(arg0), Utils.Convert(arg1), Utils.Convert(arg2)));
    /// <summary>
    /// Wraps an existing Revit plane directly, without going through Utils.WP.
    /// </summary>
    public PlaneWrapper(Autodesk.Revit.DB.Plane rvtPlane) => this.rvtPlane = rvtPlane;
    
    public BriraLin.RvtWrapper.Core.DB.XYZ Normal => Utils.WP(() => Utils.Convert(rvtPlane.Normal));
    public BriraLin.RvtWrapper.Core.DB.XYZ Origin => Utils.WP(() => Utils.Convert(rvtPlane.Origin));
    public BriraLin.RvtWrapper.Core.DB.XYZ XVec => Utils.WP(() => Utils.Convert(rvtPlane.XVec));
    public BriraLin.RvtWrapper.Core.DB.XYZ YVec => Utils.WP(() => Utils.Convert(rvtPlane.YVec));

  }
}
