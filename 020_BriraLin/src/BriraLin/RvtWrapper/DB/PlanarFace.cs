/*
 * Wraps a Revit planar face and converts its normal and origin into the wrapper's XYZ type on each
 * read.
 */
using System;
using System.Text;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB {
  /// <summary>
  /// Pairs the Revit PlanarFace type with IPlanarFace and this class in a WrapperMapping attribute.
  /// </summary>
  [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.PlanarFace), typeof(IPlanarFace), typeof(PlanarFace))]
  public class PlanarFace : Face, IPlanarFace {
    public Autodesk.Revit.DB.PlanarFace RvtPlanarFace { get => (Autodesk.Revit.DB.PlanarFace)base.RvtObject; }
    public BriraLin.RvtWrapper.Core.DB.XYZ Normal => Utils.WP(() => Utils.Convert(RvtPlanarFace.Normal));
    public BriraLin.RvtWrapper.Core.DB.XYZ Origin => Utils.WP(() => Utils.Convert(RvtPlanarFace.Origin));
  }
}
