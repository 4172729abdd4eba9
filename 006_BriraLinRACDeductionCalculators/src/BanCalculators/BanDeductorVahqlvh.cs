/*
 * Subtracts openings from partitions, and the component's combined id chooses the set and the
 * mode. For the id "VAHQL" only overlay doors and gates are deducted, with
 * DeleteVoidsWithVertexOnBoundary. Any other id deducts every child component in the default mode.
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
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VAHQLVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVahqlvh : BaseBanDeductionCalculator, IDeductionCalculator
  {
    /// <summary>Удаляет с перегородок проёмы.</summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      // String == is an exact, case-sensitive match, so any other spelling of the id falls to the
      // default branch.
      if (i.Options.Component.Source.GetCombinedId() == "VAHQL"){
        var nakladnieDvereVorota = i.Geom2.FindChildComponents(i.Options.Components, IsOverlayDoorOrGate);
        if (nakladnieDvereVorota.Count > 0){
          var voidsSegments = i.Geom2.FindVoidsInFaces(nakladnieDvereVorota);
          if (voidsSegments.Count > 0){
 	        var racGeometryHost = i.Geom.Clone();            
            ICollection<IList<RacSegment>> hostSegmentsCollection = voidsSegments.Keys;
            foreach (var hostSegments in hostSegmentsCollection){                
                var element = i.ElementHandlesCache[i.Options.Component.Id].GetSolid();
                }
              }
            }
            // Reached for the matching id whether or not overlay doors or gates were found, so
            // this may be called with an empty list.
            BanDeductOpenings(i, nakladnieDvereVorota, BooleanOperationsType.DeleteVoidsWithVertexOnBoundary);
      }else{
         BanDeductOpenings(i, i.Geom2.FindChildComponents(i.Options.Components));
      }
    }
  }
}
