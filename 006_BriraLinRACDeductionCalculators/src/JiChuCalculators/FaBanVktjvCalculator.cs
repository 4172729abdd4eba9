/*
 * Narrows the VKTJV raft-slab calculator's deduction list to components whose Options.Flag is not
 * zero. It edits the list returned by the base class in place rather than building a new one.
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
    /// 筏板VKTJV算量计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.FaBan,"VKTJV")]
    public class FaBanVktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var current = base.GetDeductComponents(i);
            // The loop iterates over a copy because removing from a List<T> while enumerating it
            // throws InvalidOperationException.
            foreach (var component in new List<ModelInstance>(current))
            {
                // Example: for flags 0, 2 and 0, only the component with flag 2 remains.
                if (component.Options.Flag == 0)
                {
                    current.Remove(component);
                }
            }
            return current;
        }
    }
}
