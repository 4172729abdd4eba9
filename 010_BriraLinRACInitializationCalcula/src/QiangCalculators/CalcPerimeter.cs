/*
 * Supplies the "Vjd" initialization value for SCCG components. It is a deferred number equal to
 * the parent component's Thickness when that component's IsInside flag is set, and 0 otherwise.
 */
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
  using PvLogiciels.dotNetProtector;

  using BriraLin.RAC.Core.Calculate.PropertyAdapter;
  using BriraLin.RAC.Core.DB;
  using BriraLin.RAC.Core.DB.Component.Types;
  using BriraLin.RAC.Core.DB.Property;
  using BriraLin.RAC.Geometry;

  [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentTypeEx.SCCG, "Vjd")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  class CalcPerimeter : QiangCommonCalculator, IInitializationCalculator
  {
    [MethodProtection.NativeJIT, MethodProtection.StringEncryption]
    public InterResult Calculate(CalculatorOptions c)
    {
      // The calculation lookup sits inside the lambda, so the parent's values are read when the
      // expression is evaluated, not when Calculate is called.
      return InterResult.CreateValue(new DoubleExpression(() => this.GetInnerLength(this.GetMyCalc(c.ParentComponent))));
    }

    private double GetInnerLength(ComponentCalculations calc)
    {
      // A missing calculation set or a missing Thickness gives 0.
      if (calc == null) return 0;
      if (calc[CommonComponentParameterNames.Thickness] == null) return 0;
      if (calc[CommonComponentParameterNames.IsInside])
        return calc[CommonComponentParameterNames.Thickness];
      return 0;
    }

  }

}
