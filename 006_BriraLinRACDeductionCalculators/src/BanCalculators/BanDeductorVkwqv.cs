/*
 * Narrows the inherited deduction to components hosted in the wall that pass IsDeductedComponent,
 * looked up through Geom rather than Geom2.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry;
namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VKWQV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public partial class BanDeductorVkwqv : BaseDeductionCalculator, IDeductionCalculator
  {
    /// <returns>Компоненты, которые следует вычесть.</returns>
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      // The predicate runs over the options' component list, and components it rejects are never
      // returned for deduction.
      return i.Geom.FindHostedComponents(i.Options.Components, IsDeductedComponent);
    }
  }
}
