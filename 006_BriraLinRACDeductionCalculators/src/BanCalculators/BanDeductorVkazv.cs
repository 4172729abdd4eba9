/*
 * Registers a wall deduction calculator under "VKAZV" whose body adds nothing to
 * BaseDeductionCalculator; NonShared gives every import a fresh instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
	[ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.Wall, "VKAZV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVkazv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
