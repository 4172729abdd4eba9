/*
 * Wall calculator for the WVAALM code: the components to deduct come from GetDeductWAAA on the
 * wall object, and the deduction itself is left to the base Dedcut.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVAALM")]
  public class QiangWvaalmCalculator : BaseQiangCalculator, IDeductionCalculator
  {
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      return GetDeductWAAA(i.Object);//6邻窗(门)按照实际宽度、高度计算
    }

    public override void DedcutCompoent(CalculatorOptions i, InterResult o)
    {
      // Uses the two-argument Dedcut, whereas the WVAAZM calculator passes false as a third
      // argument.
      base.Dedcut(i, o);
    }
  }
}
