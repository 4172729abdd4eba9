/*
 * Limits deduction to hosted components that pass IsGirdListed, and when deducting hands the work
 * to RemoveHost with the id "VAHGZ" instead of subtracting openings itself.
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
  // Вычет из объёма стен ненесущих перемычек.
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VAHGZVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVahgzvh : BaseBanDeductionCalculator, IDeductionCalculator
  {
    /// <returns>Перемычки для вычета</returns>
    public override System.Collections.Generic.IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      // Returns only components hosted by this wall's geometry and accepted by IsGirdListed; an
      // empty list means there is nothing to deduct.
      return i.Geom2.FindHostedComponents(i.Options.Components, IsGirdListed);
    }

    /// <summary>Удаляет из объема стен перемычки.</summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      RemoveHost(i, "VAHGZ");
    }
  }
}
