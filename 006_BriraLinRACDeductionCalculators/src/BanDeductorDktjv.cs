/*
 * Registers the "DKTJV" deduction calculator. It adds no members, so all its behaviour comes from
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
  /// NonShared ensures a separate instance is built for every import.
  /// </summary>
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKTJV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorDktjv : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
