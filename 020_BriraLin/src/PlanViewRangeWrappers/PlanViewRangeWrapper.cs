/*
 * Adapts a Revit plan view range to the IPlanViewRange interface. Unlike the APIObject wrappers,
 * it keeps the Revit object in its own field. It converts the plane argument with Utils.Convert on
 * each call. GetRvtPlanViewRange hands the same held object back so internal code can pass it to
 * Revit.
 */
using System;
using System.Text;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace PlanViewRangeWrappers {
  internal class PlanViewRangeWrapper : IPlanViewRange {
    private Autodesk.Revit.DB.PlanViewRange rvtPlanViewRange;

    internal PlanViewRangeWrapper(Autodesk.Revit.DB.PlanViewRange rvtPlanViewRange) {
      this.rvtPlanViewRange = rvtPlanViewRange;
    }

    public BriraLin.RvtWrapper.Core.DB.IElementId GetLevelId(PlanViewPlane plane) {
      return Utils.WP(() => Utils.Wrap<BriraLin.RvtWrapper.DB.ElementId>(rvtPlanViewRange.GetLevelId(Utils.Convert(plane))));
    }

    public double GetOffset(PlanViewPlane plane) {
      return Utils.WP(() => rvtPlanViewRange.GetOffset(Utils.Convert(plane)));
    }

    /// <summary>
    /// Both the plane and the level id are converted to Revit types before the call.
    /// </summary>
    public void SetLevelId(PlanViewPlane plane, IElementId levelOrNullForUnlimited) {
      Utils.WP(() => rvtPlanViewRange.SetLevelId(Utils.Convert(plane), Utils.Convert(levelOrNullForUnlimited)));
    }

    public void SetOffset(PlanViewPlane plane, double distance) {
      Utils.WP(() => rvtPlanViewRange.SetOffset(Utils.Convert(plane), distance));
    }

    /// <summary>
    /// Returns the held instance rather than a copy, so levels and offsets set through this wrapper
    /// appear on it.
    /// </summary>
    internal Autodesk.Revit.DB.PlanViewRange GetRvtPlanViewRange() {
      return rvtPlanViewRange;
    }
  }
}
