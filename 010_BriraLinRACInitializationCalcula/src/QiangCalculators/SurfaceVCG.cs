/*
 * Produces the "VCG" value for SCCG components, which is nonzero only when the parent's IsInside
 * flag is true. It is the net VGP line length times the first A value from the result of the
 * parent's owner's parent.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
  [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentTypeEx.SCCG, "VCG")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  internal class SurfaceVCG : QiangCommonCalculator, IInitializationCalculator
  {
    [MethodProtection.NativeJIT, MethodProtection.StringEncryption]
    public InterResult Calculate(CalculatorOptions c)
    {
      return
        InterResult.CreateValue(
                                new DoubleExpression
                                  (() => this.GetMyCalc(c.ParentComponent)?[CommonComponentParameterNames.IsInside] == true
                                           ? this.GetVgpLength(c) *
                                             (this.GetMyComponentResult(c.ParentComponent.Owner.Parent)
                                               ?.Results[CommonComponentParameterNames.A].Values[0] ?? 0) : 0));
    }
    private double GetVgpLength(CalculatorOptions c)
    {
      // Example: a perimeter of 12000 is scaled to 12, and subtracting an InvalidLineLength of 2
      // gives 10.
      return this.GetPerimeterAX(c) / 1000 - ((OBJFromDB)c.AllComponents.FirstOrDefault(i => i.Type == ComponentTypeEx.VC))
                 .GetFloatParameter(CommonComponentParameterNames.InvalidLineLength);
    }
  }
}
