/*
 * Exports a calculator keyed "DKYTVE". The class is empty, so BaseDeductionCalculator provides
 * everything it does.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// Under NonShared, MEF builds a new instance for each import instead of sharing one.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKYTVE")]
  public class BanDeductorDkytve : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
