/*
 * Finds, for each CTKDMKA instance, opening models that pass the base Contains test with it and
 * have a sill more than 0.15 below its own, and returns them for deduction. It is exported as the
 * GouCao calculator for key "CTKTDJV".
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.Collections.Generic;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "CTKTDJV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorCtkdjv : BaseDeductionCalculator, IDeductionCalculator
  {
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      var result = new List<ModelInstance>();
      double doorSill = 0;
      int[] opModals = { 496, 497, 498, 499 };
      foreach (ModelInstance item in i.Instances[ModelComponent.CTKDMKA])
      {
        GeometricProperties prop = item.GetGeometricProperties();
        // The OpeningPosZ parameter gives the item's sill, with the inner-bottom centre Z as the
        // second argument; the value is recomputed for every item.
        doorSill = item.GetDoubleParameter(Utility.Parameters.OpeningPosZ, prop.CenterInnerBottom.Z, 2);
        foreach (ModelArrayList list in i.Instances.Values)
        {
          foreach (ModelInstance model in list)
          {
            if (model.Equals(item))
            {
              continue;
            }
            if (!opModals.Contains(model.GetModelId()))
            {
              continue;
            }
            if (!this.Contains(model, item))
            {
              continue;
            }
            GeometricProperties comProp = model.GetGeometricProperties();
            var comSill = model.GetDoubleParameter(Utility.Parameters.OpeningPosZ, comProp.CenterInnerBottom.Z, 2);
            // Example: item sill 0.90 and candidate 0.70 give -0.20, so the candidate is added; a
            // candidate at 0.80 gives -0.10 and is skipped. Both branches break, so the first
            // qualifying model in each list decides, and one model can be added again for another
            // item.
            if (comSill - doorSill >= -0.15)
            {
              break;
            }
            result.Add(model);
            break;
          }
        }
      }
      return result;
    }
  }
}
