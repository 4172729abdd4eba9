/*
 * Wraps a Revit plan topology and hands out its circuit set and room ids as wrapper objects.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB {
  public class PlanTopology : APIObject, IPlanTopology {
    public Autodesk.Revit.DB.PlanTopology RvtPlanTopology { get => (Autodesk.Revit.DB.PlanTopology)base.RvtObject; }
    public IPlanCircuitSet Circuits => Utils.WP(() => Utils.Wrap<PlanCircuitSet>(RvtPlanTopology.Circuits));
    /// <summary>
    /// Ids whose wrapper reports IsValidObject as false are dropped. The query is deferred, so the
    /// wrapping and filtering run when the caller enumerates, outside Utils.WP.
    /// </summary>
    public IEnumerable<IElementId> GetRoomIds() => Utils.WP(()=>
                    RvtPlanTopology.GetRoomIds().Select(rvtId => Utils.Wrap<ElementId>(rvtId)).Where(bimId => bimId.IsValidObject));
  }
}
