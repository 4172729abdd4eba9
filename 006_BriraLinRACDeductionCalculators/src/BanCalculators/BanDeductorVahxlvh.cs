/*
 * Subtracts openings from walls with DeleteVoidsWithVertexOnBoundary in both branches; the
 * combined id only changes which components are deducted. For "VAHXL" the set is narrowed to
 * overlay doors and gates. Any other id deducts every child component that Geom2 finds.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VAHXLVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVahxlvh : BaseBanDeductionCalculator, IDeductionCalculator
  {
    /// <summary>Удаляет из объёма стен проёмы.</summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      // An exact, case-sensitive string comparison, so ids that differ only by case take the else
      // branch.
      if (i.Options.Component.Source.GetCombinedId() == "VAHXL")
        {      
          var nakladnieDvereVorota = i.Geom2.FindChildComponents(i.Options.Components, IsOverlayDoorOrGate);
          if (nakladnieDvereVorota.Count > 0)
          {
            var voidsSegments = i.Geom2.FindVoidsInFaces(nakladnieDvereVorota);
            if (voidsSegments.Count > 0)
            {
              ICollection<IList<RacSegment>> hostSegmentsCollection = voidsSegments.Keys;
              foreach (var hostSegments in hostSegmentsCollection)
                {
                  var element = i.ElementHandlesCache[i.Options.Component.Id].GetSolid();
                }
              }
            }
          // Called for the matching id even when no overlay doors or gates were found.
          BanDeductOpenings(i, nakladnieDvereVorota, BooleanOperationsType.DeleteVoidsWithVertexOnBoundary);
        }
      else{
        // Unlike the partition calculator's default branch, this keeps the boundary-vertex mode
        // for all child components.
        BanDeductOpenings(i, i.Geom2.FindChildComponents(i.Options.Components), BooleanOperationsType.DeleteVoidsWithVertexOnBoundary);
        
      }
    }
  }
}
