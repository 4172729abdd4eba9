/*
 * Returns each FSZ instance that no instance in the groups selected by key hash code 25 to 29
 * contains, judged by MathPlusUtility.Contains. It is the GouCao calculator exported under
 * "TKWQV".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Utility;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "TKWQV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorTkwqv : BaseDeductionCalculator, IDeductionCalculator
  {
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      var FSZ = i.Instances[ModelComponent.FSZ];
      var result = new List<ModelInstance>();

      int[] pId = new int[] { 25, 26, 27, 28, 29 };
      foreach (var fsz in FSZ)
      {
        // The filter is evaluated again for each FSZ instance; if no group key hashes into pId,
        // nothing can contain the FSZ instance and it is returned.
        var refTK = i.Instances.Where(id => pId.Contains(id.Key.GetHashCode())); 
        bool isTKWQV = false;
        foreach (var m in refTK)
        {
          foreach (var mi in m.Value)
          {
            // The flag can only turn true, and the loops never stop early, so every remaining pair
            // is still checked after the first hit.
            bool isTK = MathPlusUtility.Contains(mi, fsz);
            if (isTK)
              isTKWQV = isTK;
          }
        }

        if (!isTKWQV)
        {
          result.Add(fsz);
        }
      }
      return result;
    }
  }
}
