/*
 * Registers the "DKHJV" deduction calculator. It has no members of its own and runs
 * BaseDeductionCalculator's logic.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// NonShared means MEF creates a new instance for each import.
  /// </summary>
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKHJV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorDkhjv : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
