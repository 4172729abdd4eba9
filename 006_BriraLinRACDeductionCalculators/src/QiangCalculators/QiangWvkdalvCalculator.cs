/*
 * Wall calculator for WVKDALV that narrows the base component list when the instance is a front
 * layer, keeping the base deduction step.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKDALV")]
  public class QiangWvkdalvCalculator : BaseDeductionCalculator,
    IDeductionCalculator
  {
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      // The as cast gives null for other instance types, which falls through to the unfiltered
      // base list.
      var frontLayer = i.Instance as FrontLayer;
      if (frontLayer != null)
      {
        // Keeps only parents sharing the instance's component type; the helper then filters the
        // base list against them.
        var curLayers = i.Object.Database.Find(frontLayer.ParentIds)
        .Where(c => c.ComponentType == i.Instance.ComponentType)
        .ToList();
        return QiangWvklbvCalculator.RemoveDoorToBelongOtherLayers(base.GetDeductComponents(i), curLayers);
      }
      return base.GetDeductComponents(i);
    }
  }
}
