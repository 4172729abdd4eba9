/*
 * Computes the "Sd" surface for SCCG components. It is the parent's Square, minus the wall sum
 * less twice the incision surface, plus the Square of every subcomponent. Wall, incision and
 * subcomponent surfaces are gathered when Calculate runs; only the parent's Square is read inside
 * the deferred expression.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
  [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentTypeEx.SCCG, "Sd")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  class SurfaceCalculatorSd : QiangCommonCalculator, IInitializationCalculator
  {
    public InterResult Calculate(CalculatorOptions c)
    {
      double curerWallSurface = this.GetWallSumSurface(c.AllComponents);
      double incisionSurface = this.GetIncisionSurface(c.AllComponents);
      double windowSurface = this.GetDoorSurface(c.SubComponents);
      var compResult = this.GetMyComponentResult(c.ParentComponent);
      // Example: Square 30, walls 6, incision 1 and subcomponents 2 give 30 - (6 - 2) + 2 = 28. A
      // missing result or Square gives 0.
      return InterResult.CreateValue(new DoubleExpression(() => compResult?.Results[CommonComponentParameterNames.Square] != null
        ? compResult.Results[CommonComponentParameterNames.Square].Values[0] - (curerWallSurface - 2 * incisionSurface) + windowSurface
                                       : 0
                                                          ));
    }

    private double GetDoorSurface(IPropertyObject[] windows)
    {
      // A null array, an empty array and subcomponents without a result all contribute 0.
      if (windows == null) return 0;
      else return windows.Sum(i =>
                              {
                                var p = this.GetMyComponentResult(i);
                                if(p == null) return 0;
                                return p.Results[CommonComponentParameterNames.Square]
                                 .Values[0];
                              });
    }
  }
}
