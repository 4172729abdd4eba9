/*
 * Lets a Revit plan circuit set be enumerated as wrapped PlanCircuit objects.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB {
  public class PlanCircuitSet : APIObject, IPlanCircuitSet {
    public Autodesk.Revit.DB.PlanCircuitSet RvtPlanCircuitSet { get => (Autodesk.Revit.DB.PlanCircuitSet)base.RvtObject; }
    /// <summary>
    /// Cast and Select are lazy, so Utils.WP covers only building the enumerator. Each circuit is
    /// wrapped when MoveNext reaches it.
    /// </summary>
    public System.Collections.IEnumerator GetEnumerator() => Utils.WP(() =>
                    RvtPlanCircuitSet.Cast<Autodesk.Revit.DB.PlanCircuit>().Select(planCircuit => Utils.Wrap<PlanCircuit>(planCircuit)).GetEnumerator());
  }
}
