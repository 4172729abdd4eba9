/*
 * Builds the deduction list for concrete form boards coded SKWQV. It keeps the base calculator's
 * entries and appends calculated components whose model code begins with SKWQV and that are either
 * a parapet or have one of four steel-deck or slab-strip materials. Components with any other code
 * are never added, whatever their type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKWQV")]
    public class FaBanSkwqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
var ret = base.GetDeductComponents(i);
// The prefix test applies to the whole parenthesised group, so a parapet coded SKWQV-1 is added,
// and so is a component of any type with that code whose material contains 现浇板带. A precast parapet
// with a different code is not added.
foreach (var c in i.Components.Where(m => m.IsCalculated && m.Md.ModelCode.StartsWith("SKWQV") && (m.Md.Type == ComponentType.PrecastParapet || m.Md.Type == ComponentType.CastInSituConstructionParapet||m.Md.Material.Contains("钢筋桁架楼承板")||m.Md.Material.Contains("压型钢板")||m.Md.Material.Contains("钢承板")||m.Md.Material.Contains("现浇板带")))) ret.Add(c);
return ret;
}
[MethodImpl(MethodImplOptions.NoInlining)]
        public FaBanSkwqvCalculator()
        {
        }

[MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsRemove(ModelInstance i)
        {
            var ret = i.RelatedComponents == null || !i.RelatedComponents.Any(m => m.Md.Category() == BuiltInCategory.OST_Stairs);
            ret = ret || (i.RelatedComponents != null && i.RelatedComponents.Any(m => m.Md.Category() == BuiltInCategory.OST_Stairs && !string.IsNullOrEmpty(m.Md.Material) && m.Md.Material.Contains("钢楼梯")));
            return ret;
        }
    }
}
