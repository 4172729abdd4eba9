/*
 * Wall calculator for WVKYXV that leaves the deduction step to BaseDeductionCalculator.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKYXV")]
  public class QiangWvkyxvCalculator : BaseDeductionCalculator,
    IDeductionCalculator
  {
    /// <summary>
    /// Returns the base component list untouched; unlike WVKDALV it does no front-layer parent
    /// lookup, so every base component stays in the list.
    /// </summary>
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      return base.GetDeductComponents(i);
    }
  }
}
