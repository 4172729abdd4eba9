/*
 * Wall calculator for WVKHBSP relying on BaseDeductionCalculator for both component selection and
 * deduction.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKHBSP")]
  public class QiangWvkhbspCalculator : BaseDeductionCalculator,
    IDeductionCalculator
  {
    /// <summary>
    /// The override only forwards to the base, so behaviour matches not overriding at all.
    /// </summary>
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      base.DedcutCompoent(i, o);
    }
  }
}
