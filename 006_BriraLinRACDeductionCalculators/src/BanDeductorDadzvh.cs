/*
 * Registers a deduction calculator under the key "DADZVH". The class adds no members of its own,
 * so all its behaviour comes from BaseBanDeductionCalculator.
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
  /// NonShared makes MEF create a new instance for each import, so no state is shared between uses.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DADZVH")]
  public class BanDeductorDadzvh : BaseBanDeductionCalculator, IDeductionCalculator
  
  {
    }
}
