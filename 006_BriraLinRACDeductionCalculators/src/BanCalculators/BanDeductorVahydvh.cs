/*
 * Subtracts openings from walls in one of three ways. The combined id "VAHYD" narrows the set to
 * overlay doors and gates and deducts them with DeleteVoidsWithVertexOnBoundary. Any other id
 * deducts every child component. For those ids, InGarazvorigCriterion with CskOblastRazdelnii
 * decides whether the deduction uses the boundary-vertex mode or the default one.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry;
using System.Collections.Generic;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VAHYDVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVahydvh : BaseBanDeductionCalculator, IDeductionCalculator
  {
    /// <summary>Удаляет из объёма стен проёмы.</summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      // Exact, case-sensitive comparison against the combined id of the source component.
      if (i.Options.Component.Source.GetCombinedId() == "VAHYD"){
         var nakladnieDvereVorota = i.Geom2.FindChildComponents(i.Options.Components, IsOverlayDoorOrGate);
          if (nakladnieDvereVorota.Count > 0){
            var voidsSegments = i.Geom2.FindVoidsInFaces(nakladnieDvereVorota);
            if (voidsSegments.Count > 0){
              ICollection<IList<RacSegment>> hostSegmentsCollection = voidsSegments.Keys;
              foreach (var hostSegments in hostSegmentsCollection){
                var element = i.ElementHandlesCache[i.Options.Component.Id].GetSolid();
              }
            }
          }
       
        // Runs for the matching id even if the filtered list is empty.
        BanDeductOpenings(i, nakladnieDvereVorota, BooleanOperationsType.DeleteVoidsWithVertexOnBoundary);
      }else{                
        // True selects the boundary-vertex mode and false selects the default deduction; both
        // branches deduct the same child components.
        var GarazvorigKriteriiOblastRazdelnii = InGarazvorigCriterion(i, BriraLin.RAC.Core.DB.Component.Types.ComponentCSKType.CskOblastRazdelnii);
        if (GarazvorigKriteriiOblastRazdelnii){
          BanDeductOpenings(i, i.Geom2.FindChildComponents(i.Options.Components), BooleanOperationsType.DeleteVoidsWithVertexOnBoundary);
        }else{
          BanDeductOpenings(i, i.Geom2.FindChildComponents(i.Options.Components));
        }
        
      }  
    }
  }
}
