/*
 * Registers a wall calculator under "VKGZV" whose behaviour all comes from
 * BaseBanDeductionCalculator; NonShared means each import creates a new instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VKGZV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVkgzv : BaseBanDeductionCalculator, IDeductionCalculator
  {
  }
}
