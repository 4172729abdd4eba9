/*
 * Exports the GouCao calculator keyed "CTKTTJV"; it adds no members, so BaseDeductionCalculator
 * does all the work, and each MEF import gets its own instance.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "CTKTTJV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorCtkttjv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
