/*
 * Wall calculator for WVKLBV, declared partial; the WVKDALV calculator calls its static
 * RemoveDoorToBelongOtherLayers to filter components by layer.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKLBV")]
  public partial class QiangWvklbvCalculator : BaseDeductionCalculator,
    IDeductionCalculator
  {
    /// <summary>
    /// Returns the base list as is; no layer filtering is applied for this code.
    /// </summary>
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      return base.GetDeductComponents(i);
    }
  }


}
