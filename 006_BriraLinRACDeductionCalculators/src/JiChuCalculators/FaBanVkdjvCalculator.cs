/*
 * Supplies deduction components for the VKDJV raft-slab calculator only when a VKQDV calculator
 * started the run. For any other root it returns null instead of a list, so callers must accept
 * null as meaning no deductions.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 筏板VKDJV算量计算器
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.FaBan,"VKDJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanVkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // This checks the root of the run, not the calculator that called this one directly.
            if (i.RootCalculator is FaBanVkqdvCalculator)
            {
                return base.GetDeductComponents(i);
            }
            return null;
        }
    }
}
