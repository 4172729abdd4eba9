/*
 * Wall calculator for WVAAZM that keeps the base component list and changes only the Dedcut call.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVAAZM")]
  public class QiangWvaazmCalculator : BaseQiangCalculator,
    IDeductionCalculator
  {
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      // The false argument is the only difference from the two-argument Dedcut call in WVAALM.
      base.Dedcut(i, o, false);
    }
  }
}
