/*
 * Exports a deduction calculator keyed "DADLVH" whose entire behaviour is inherited from
 * BaseBanDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// With NonShared, each import gets its own new instance rather than one shared object.
  /// </summary>
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DADLVH")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorDadlvh : BaseBanDeductionCalculator, IDeductionCalculator
  
  {
    }
}
