/*
 * Wall calculator for WVKHXBSP that uses the base component list and base deduction unchanged.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKHXBSP")]
  public class QiangWvkhxbspCalculator : BaseDeductionCalculator,
    IDeductionCalculator
  {
    /// <summary>
    /// Pure pass-through to base.DedcutCompoent; removing it would not change results.
    /// </summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      base.DedcutCompoent(i, o);
    }

  }

}
