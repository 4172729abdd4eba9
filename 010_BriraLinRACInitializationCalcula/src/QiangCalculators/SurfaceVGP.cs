/*
 * Produces the value exported under the "SCCG" key for SCCG components: the net perimeter length
 * times the parent's Thickness. It gives 0 for components flagged IsInside, the opposite case from
 * the "Vjd" calculator, which returns Thickness only when IsInside is set.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
  [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentTypeEx.SCCG, "SCCG")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  class SurfaceVGP : QiangCommonCalculator, IInitializationCalculator
  {
    public InterResult Calculate(CalculatorOptions c)
    {
      var calc = this.GetMyCalc(c.ParentComponent);
      // The perimeter is read and divided by 1000 once, when Calculate runs; the InvalidLineLength
      // lookup happens inside the deferred expression.
      var lineLength = this.GetPerimeterAX(c)/1000;
      return
        InterResult.CreateValue(
                                new DoubleExpression(()
                                                       => calc == null
                                                      || calc[CommonComponentParameterNames.Thickness] == null
                                                      || calc[CommonComponentParameterNames.IsInside]
                                                       ? 0
                                                       : (lineLength-GetInvalidLineLength(c))*calc[CommonComponentParameterNames.Thickness]));
    }

    private double GetInvalidLineLength(CalculatorOptions c)
    {
      return ((OBJFromDB)c.AllComponents.FirstOrDefault(i => i.Type == ComponentTypeEx.VC))
        .GetFloatParameter(CommonComponentParameterNames.InvalidLineLength);
    }
  }
}
