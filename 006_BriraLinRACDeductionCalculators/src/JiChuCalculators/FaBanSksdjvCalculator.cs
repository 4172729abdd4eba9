/*
 * Chooses which deduction components the SKSDJV raft-slab calculator returns, based on the
 * calculator that started the run (RootCalculator). For a SASBDC or SKSTJV root it passes
 * RemoveComponents a predicate matching the name 设备坑. For any other root it passes the opposite
 * predicate.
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
    /// 筏板SKSDJV算量计算器
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.FaBan,"SKSDJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanSksdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var current = base.GetDeductComponents(i);

            // The root is tested with `is`, so a subclass of these calculators takes the same
            // branch as its base type.
            if(i.RootCalculator is FaBanSasbdcCalculator)
            {
                // The value returned here replaces the list that came from the base class.
                current = RemoveComponents(e => e.LayoutProperty.名称 == "设备坑");
            }
            else if(i.RootCalculator is FaBanSkstjvCalculator)
            {
                // This gives the same result as the SASBDC branch. The SKSTJV calculator treats
                // its own root differently.
                current = RemoveComponents(e => e.LayoutProperty.名称 == "设备坑");
            }
            else
            {
                // This is the only branch that inverts the predicate. It matches every layout name
                // except 设备坑.
                current = RemoveComponents(e => e.LayoutProperty.名称 != "设备坑");
            }
            return current;
        }
    }
}
