/*
 * Extends the deduction list for concrete form boards coded SKSKJVA with precast floor slabs made
 * of profiled steel sheet or steel deck. The base list is fetched and each qualifying calculated
 * component is appended. The type is matched on Md.Type, not on the model code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKSKJVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanSkskjvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public override IList<Core.DB.Component.Instances.ModelInstance> GetDeductComponents(Core.Calculate.PropertyAdapter.CalculatorOptions i)
        {
var ret = base.GetDeductComponents(i);
// A null or empty material excludes the slab before Contains runs. A precast floor slab with
// material 压型钢板 or 钢承板 is added, as is any material text that contains either term. A cast-in-situ
// slab is never added here, whatever its material.
foreach (var c in i.Components.Where(m => m.IsCalculated && m.Md.Type == Core.DB.Component.Types.ComponentType.PrecastFloorSlab && !string.IsNullOrEmpty(m.Md.Material) &&(m.Md.Material.Contains("压型钢板") ||m.Md.Material.Contains("钢承板")))) ret.Add(c);
return ret;
}
[MethodImpl(MethodImplOptions.NoInlining)]
        public FaBanSkskjvaCalculator()
        {
        }
    }
}
