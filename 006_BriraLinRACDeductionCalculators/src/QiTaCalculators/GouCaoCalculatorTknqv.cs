/*
 * Collects QTK_DMKA doors for deduction. A door is kept when its base offset is under 570.
 * Otherwise it is kept when at least one TKV hole passes the LB/LQ test. No door is added twice.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Utility;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "TKNQV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorTknqv : BaseDeductionCalculator, IDeductionCalculator
  {
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      var modelInstances = i.Instances[ModelComponent.QTK_DMKA];
      var tkVs = i.Instances[ModelComponent.TKV];
      var result = new List<ModelInstance>();
      foreach (ModelInstance door in modelInstances)
      {
        // BaseOffset is in Revit's internal feet and is scaled by 304.8 to millimetres; for
        // example, 1.5 becomes 457.2, which is under 570, so the door is added at once.
        double offsetFL = door.GetDoubleParameter(Utility.Parameters.BaseOffset, 0) * 304.8;
        if (offsetFL < 570)
        {
          result.Add(door);
          continue;
        }

        foreach (var hole in tkVs)
        {
          // Example: LB 0.2 and LQ 0.08 give 1000 and 400, a difference of 600, so this hole does
          // not qualify; with no TKV holes, a door at 570 or more is left out.
          double lb = hole.GetDoubleParameter("LB", 0) * 10000 / 2;
          double lq = hole.GetDoubleParameter("LQ", 0) * 10000 / 2;
          if ((lb - lq) <= 570)
          {
            result.Add(door);
            break;
          }
        }
      }

      return result;
    }
  }
}
