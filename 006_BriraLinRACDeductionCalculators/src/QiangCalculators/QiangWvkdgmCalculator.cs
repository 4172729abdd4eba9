/*
 * Wall calculator for WVKDGM with an empty body, so every step comes from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  /// <summary>
  /// Non-shared creation gives each import its own instance.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKDGM")]
  public class QiangWvkdgmCalculator : BaseDeductionCalculator,
    IDeductionCalculator
  {
  }
}
