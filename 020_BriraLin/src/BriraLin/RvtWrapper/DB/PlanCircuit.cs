/*
 * Exposes a Revit plan circuit through the wrapper layer. The underlying object is cast from
 * base.RvtObject, and each property reads it inside Utils.WP.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB {
  public class PlanCircuit : APIObject, IPlanCircuit {
    public Autodesk.Revit.DB.PlanCircuit RvtPlanCircuit { get => (Autodesk.Revit.DB.PlanCircuit)base.RvtObject; }
    public double Area => Utils.WP(() => RvtPlanCircuit.Area);
    public bool IsRoomLocated => Utils.WP(() => RvtPlanCircuit.IsRoomLocated);
    public int SideNum => Utils.WP(() => RvtPlanCircuit.SideNum);
  }
}
