/*
 * Exports a calculator keyed "DKBV" that inherits everything from BaseDeductionCalculator rather
 * than the Ban-specific base.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// NonShared gives every import its own new instance.
  /// </summary>
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKBV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorDkbv : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
