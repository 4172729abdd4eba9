/*
 * Registers the "DKLCD" deduction calculator as an empty subclass of BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// NonShared makes MEF create a fresh instance for every import.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKLCD")]
  public class BanDeductorDklcd : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
