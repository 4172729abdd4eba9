/*
 * Exports a calculator keyed "DKTGV" that relies wholly on BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// ComponentType.Instance resolves through the imported Types namespace, and NonShared gives each
  /// import a new instance.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Instance, "DKTGV")]
  public class BanDeductorDktgv : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
