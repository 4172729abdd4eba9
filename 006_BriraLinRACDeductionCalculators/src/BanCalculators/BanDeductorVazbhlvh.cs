/*
 * Subtracts hosted components that pass IsDeductListed from the solids of a wall that is not a
 * curtain wall. The wall's solid segments are taken once. Each accepted component's cached solid
 * is then split into its own solids, and each of those is subtracted from every wall segment with
 * Difference. Screen systems are first offset by -0.001.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VAZBHLVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVazbhlvh : BaseBanDeductionCalculator, IDeductionCalculator
  {
    /// <returns>Занавесы для вычета</returns>
    public override IList<ModelInstance> GetDeductComponents (CalculatorOptions i)
    {
      // Uses Geom2 to find components hosted by this wall and keeps those that IsDeductListed
      // accepts.
      return i.Geom2.FindHostedComponents(i.Options.Components, IsDeductListed);
    }

    /// <summary>Удаляет со сложных стен светопрозрачные конструкции из объёма.</summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      if (i.Options.Component.Type == ComponentType.CurtainWall)
        return;

      // Fetched once before the loop, so every component is subtracted from the same segment
      // objects in turn.
      var elementHandleSegments = i.Geom2.GetComponentsSolids();
      var components = GetDeductComponents(i);
      if (components.Count > 0)
      {
        foreach (var component in components)
        {
          // A null AmIUnderway accepts every component; otherwise only components for which it
          // returns true are deducted.
          if (AmIUnderway == null || AmIUnderway(component))
          {
            var elementHandle = i.ElementHandlesCache[component.Id];
            var elementHandleSolid = elementHandle.GetSolid();
            if (IsScreenSystem(component))
            {
              elementHandleSolid = elementHandleSolid.FastApproximateOffset(-0.001);
            }
            var componentHandleSegments = elementHandleSolid.GetComponentsSolids();
            if (elementHandleSegments != null && elementHandleSegments.Count() > 0)
            {
              foreach (var elementHandleSegment in elementHandleSegments)
              {
                // Every wall segment meets every component solid: 2 wall segments and 3 component
                // solids give 6 Difference calls.
                foreach (var componentHandleSegment in componentHandleSegments)
                  elementHandleSegment.ExecuteBoolean(componentHandleSegment, BooleanOperationsType.Difference);
              }
            }
          }
        }
      }
    }

    private bool IsScreenSystem(ModelInstance i)
    {
      var v = i.Source.GetComponentPLFields();
      return v.TipKonstr == 2 || v.NaznKodTpElementa == 752; // ТипКонструкции/НазначениеКодТипаЭлемента/ - Cистема экрана
    }
	}
}
