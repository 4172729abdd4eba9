/*
 * Exports a calculator keyed "DKFBV" whose whole behaviour is inherited from
 * BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// With NonShared, imports never share one instance; each gets a new one.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKFBV")]
  public class BanDeductorDkfbv : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
