/*
 * Wall calculator for WVKXLV using BaseDeductionCalculator for component selection and deduction.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKXLV")]
  public class QiangWvkxlvCalculator : BaseDeductionCalculator,
    IDeductionCalculator
  {
    /// <summary>
    /// Only forwards to the base implementation, so results equal those of a class without this
    /// override.
    /// </summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      base.DedcutCompoent(i, o);
    }
  }
}
