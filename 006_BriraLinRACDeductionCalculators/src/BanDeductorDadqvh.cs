/*
 * Exports a deduction calculator keyed "DADQVH". It declares no members, so
 * BaseBanDeductionCalculator supplies everything it does.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// Under NonShared, MEF builds a separate instance for every import.
  /// </summary>
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DADQVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorDadqvh : BaseBanDeductionCalculator, IDeductionCalculator
  
  {
    }
}
