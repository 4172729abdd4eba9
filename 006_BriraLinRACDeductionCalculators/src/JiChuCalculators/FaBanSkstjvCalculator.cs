/*
 * Mirrors the SKSDJV filter for the SKSTJV raft-slab calculator, which MEF exports as a new
 * instance for each import. When the root is this same SKSTJV type, the predicate matches names
 * other than 设备坑. For a SASBDC root or any other root, it matches 设备坑.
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
    /// 筏板SKSTJV算量计算器
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.FaBan,"SKSTJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanSkstjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var current = base.GetDeductComponents(i);

            if(i.RootCalculator is FaBanSasbdcCalculator)
            {
                current = RemoveComponents(e => e.LayoutProperty.名称 == "设备坑");
            }
            else if(i.RootCalculator is FaBanSkstjvCalculator)
            {
                // Example: a component named 设备坑 is not matched here, but it is matched in the
                // other two branches.
                current = RemoveComponents(e => e.LayoutProperty.名称 != "设备坑");
            }
            else
            {
                current = RemoveComponents(e => e.LayoutProperty.名称 == "设备坑");
            }
            return current;
        }
    }
}
