/*
 * Wall calculator for WVAFQZM that takes BaseQiangCalculator's components and routes the deduction
 * step to its shared Dedcut helper.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVAFQZM")]
  public class QiangWvafqzmCalculator : BaseQiangCalculator,
    IDeductionCalculator
  {
    
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      // Unqualified, this resolves to the inherited Dedcut because the class declares none of its
      // own.
      Dedcut(i, o);
    }
  }
}
