/*
 * Wall calculator for WVKSRLV that keeps BaseQiangCalculator's component list and sends deduction
 * through the inherited Dedcut helper.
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
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKSRLV")]
  public class QiangWvksrlvCalculator : BaseQiangCalculator,
    IDeductionCalculator
  {
    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
     // Same two-argument form as WVAFQZM and WVAALM, without WVAAZM's false flag.
     Dedcut(i, o);
    }
    
  }
}
