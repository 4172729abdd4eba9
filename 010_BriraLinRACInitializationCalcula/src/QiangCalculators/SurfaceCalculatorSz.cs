/*
 * Computes the "Sz" surface for SCCG components with the same formula as "Sd": the parent's
 * Square, minus (wall sum - 2 * incision surface), plus the summed Square of the subcomponents.
 * Only the read of the parent's Square is deferred into the expression; the other surfaces are
 * fixed when Calculate runs.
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
  [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentTypeEx.SCCG, "Sz")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  class SurfaceCalculatorSz : QiangCommonCalculator, IInitializationCalculator
  {
    public InterResult Calculate(CalculatorOptions c)
    {
      double curerWallSurface = this.GetWallSumSurface(c.AllComponents);
      double incisionSurface = this.GetIncisionSurface(c.AllComponents);
      var compResult = this.GetMyComponentResult(c.ParentComponent);
      double windowSurface = this.GetWindowSurface(c.SubComponents);

      // Example: Square 40, walls 8, incision 2 and subcomponents 3 give 40 - (8 - 4) + 3 = 39.
      return InterResult.CreateValue(new DoubleExpression(() => compResult?.Results[CommonComponentParameterNames.Square]!=null
        ? compResult.Results[CommonComponentParameterNames.Square].Values[0] - (curerWallSurface - 2*incisionSurface) + windowSurface
          : 0
                                                          )
                                     );
    }
    private double GetWindowSurface(IPropertyObject[] windows)
    {
      if(windows == null) return 0;
      else return windows.Sum(i =>
                              {
                                var p = this.GetMyComponentResult(i);
                                // A subcomponent that lacks a result contributes 0, and a null
                                // array yields 0.
                                if(p == null) return 0;
                                return p.Results[CommonComponentParameterNames.Square].Values[0];
                              });
    }
  }
}
