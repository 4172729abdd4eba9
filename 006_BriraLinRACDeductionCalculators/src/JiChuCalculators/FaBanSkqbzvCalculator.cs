/*
 * Adds columns to the deduction list for concrete form boards coded SKQBZV. After fetching the
 * base calculator's list, it appends every calculated component whose model code starts with
 * SKQBZV and whose type is a cast-in-situ column, a precast column or a pillar. Beams are not
 * considered here.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKQBZV")]
    public class FaBanSkqbzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            
            var ret = base.GetDeductComponents(i);
            // The type must be one of the three column kinds. A pillar coded SKQBZV-A is added,
            // while a cast-in-situ beam with the same code is not. The matches land after the base
            // entries, so the base list's order stays unchanged.
            foreach (var c in i.Components.Where(m => m.IsCalculated && m.Md.ModelCode.StartsWith("SKQBZV") && (m.Md.Type == ComponentType.CastInSituColumn || m.Md.Type == ComponentType.PrecastColumn||m.Md.Type == ComponentType.Pillar))) ret.Add(c);
            return ret;
        }
[MethodImpl(MethodImplOptions.NoInlining)]

        public FaBanSkqbzvCalculator()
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
