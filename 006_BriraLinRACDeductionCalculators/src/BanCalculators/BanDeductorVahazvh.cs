/*
 * Subtracts openings from a wall component's solid and picks the method by component type. For a
 * curtain wall, overlay doors and gates among the children have their face voids deleted straight
 * from the wall's cached solid. They are then deducted again with DeleteVoidsWithVertexOnBoundary.
 * Other walls get a standard deduction of all child components, and wall types 5 and 6 get a
 * second, boundary-vertex pass over overlay doors and gates only.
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
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VAHAZVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVahazvh : BaseBanDeductionCalculator, IDeductionCalculator
  {
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      var i2 = i.Geom.Clone();            
      if (i.Options.Component.Type == ComponentType.CurtainWall){
        var nakladnieDvereVorota = i.Geom.FindChildComponents(i.Options.Components, IsOverlayDoorOrGate);
        if (nakladnieDvereVorota.Count > 0)        {
          // Keys are lists of host segments and values are the voids found on them; an empty
          // result skips the direct deletion.
          var voidsSegments = i.Geom2.FindVoidsInFaces(nakladnieDvereVorota);
          if (voidsSegments.Count > 0)  {
            var element = i.ElementHandlesCache[i.Options.Component.Id].GetSolid();
            ICollection<IList<RacSegment>> hostSegmentsCollection = voidsSegments.Keys;
            // Each key's voids are deleted from the same cached solid of this wall, fetched by the
            // component's own Id.
            foreach (var hostSegments in hostSegmentsCollection){
              element.DeleteVoids(voidsSegments[hostSegments]);
            }
          }
        }
        BanDeductOpenings(i, nakladnieDvereVorota, BriraLin.RvtWrapper.Core.DB.BooleanOperationsType.DeleteVoidsWithVertexOnBoundary);     
      }else{
        // Для заданий на стропила необходимо использовать стандартное вычитание отверстий, иначе геометрия кровли будет невалидно рассчитываться для стропил с нормальной инклинацией.
        var openings = i.Geom2.FindChildComponents(i.Options.Components);
        BanDeductOpenings(i, openings);
                
        // Вычитание проемов, на одном из краев которых есть вершина исходного контура стены.
        var wallType = i.Options.Component.Source.GetComponentPLFields().WallType;
        bool isWallType6 = wallType == 6;
        bool isWallType5 = wallType == 5;
        // Only wall types 6 and 5 take this extra pass; any other value ends after the standard
        // deduction.
        if (isWallType6 || isWallType5){              
          var boundaryOpenings = i.Geom2.FindChildComponents(i.Options.Components, IsOverlayDoorOrGate);
          BanDeductOpenings(i, boundaryOpenings, BooleanOperationsType.DeleteVoidsWithVertexOnBoundary);           
        }
      }
    }
  }
}
