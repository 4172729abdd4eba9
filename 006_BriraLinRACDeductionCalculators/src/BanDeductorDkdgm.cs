/*
 * Exports a calculator keyed "DKDGM". Its behaviour comes wholly from BaseDeductionCalculator,
 * since the class declares nothing.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// Each import receives a separate instance because of NonShared.
  /// </summary>
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKDGM")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorDkdgm : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
