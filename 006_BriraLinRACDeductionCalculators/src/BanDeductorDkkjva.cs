/*
 * Exports a calculator keyed "DKKJVA". It declares nothing, so BaseDeductionCalculator supplies
 * all of its behaviour.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// Every import gets its own instance under NonShared, so no state is shared between them.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKKJVA")]
  public class BanDeductorDkkjva : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
