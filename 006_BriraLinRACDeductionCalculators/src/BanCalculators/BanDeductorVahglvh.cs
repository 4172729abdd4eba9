/*
 * Deducts openings from walls other than curtain walls: every child component that Geom2 finds
 * goes to the base opening deduction in its default mode.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VAHGLVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVahglvh : BaseBanDeductionCalculator, IDeductionCalculator
  {
    /// <summary>Удаляет из объёма стен проёмы.</summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      // A curtain wall returns before any lookup, so nothing is subtracted from it here.
      if (i.Options.Component.Type == ComponentType.CurtainWall)
      {
        return;
      }

      var components = i.Geom2.FindChildComponents(i.Options.Components);
      BanDeductOpenings(i, components);
    }
  }
}
