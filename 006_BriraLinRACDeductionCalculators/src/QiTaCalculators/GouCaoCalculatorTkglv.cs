/*
 * Exports the GouCao calculator under "TKGLV"; it declares nothing itself, so
 * BaseDeductionCalculator drives it, and MEF creates one instance per import.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "TKGLV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorTkglv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
