/*
 * Computes the "Sdi" surface for SCCG components: the parent's Square, minus the full wall sum,
 * plus the Square of every subcomponent. Unlike the "Sd" and "Sz" calculators, it adds no incision
 * surface back.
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
  [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentTypeEx.SCCG, "Sdi")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  class SurfaceCalculatorSdi : QiangCommonCalculator, IInitializationCalculator
  {
    public InterResult Calculate(CalculatorOptions c)
    {
      double curerWallSurface = this.GetWallSumSurface(c.AllComponents);
      double windowSurface = this.GetDoorSurface(c.SubComponents);
      // The result object is fetched now, but its Square entry is only read when the deferred
      // expression runs.
      var compResult = this.GetMyComponentResult(c.ParentComponent);
      // Example: Square 30, walls 6 and subcomponents 2 give 30 - 6 + 2 = 26. A missing result or
      // Square gives 0.
      return InterResult.CreateValue(new DoubleExpression
                                       (() => compResult?.Results[CommonComponentParameterNames.Square] != null
                                                             ? compResult.Results[CommonComponentParameterNames.Square]
                                                                 .Values[0] - curerWallSurface + windowSurface
                                                              : 0));
    }

    private double GetDoorSurface(IPropertyObject[] windows)
    {
      if (windows == null) return 0;
      else return windows.Sum(i =>
                              {
                                // A subcomponent without a result counts as 0, and a null array
                                // gives 0 overall.
                                var p = this.GetMyComponentResult(i);
                                if(p == null) return 0;
                                return p.Results[CommonComponentParameterNames.Square]
                                 .Values[0];
                              });
    }
  }
}
