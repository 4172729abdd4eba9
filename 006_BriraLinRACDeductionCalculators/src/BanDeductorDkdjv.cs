/*
 * Registers the "DKDJV" deduction calculator, an empty subclass relying entirely on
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
  /// NonShared tells MEF to build a new instance for every import.
  /// </summary>
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKDJV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorDkdjv : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
