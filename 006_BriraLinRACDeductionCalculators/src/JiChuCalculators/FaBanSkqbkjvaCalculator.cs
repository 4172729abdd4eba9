/*
 * Supplies the deductions for concrete form boards coded SKQBKJVA. It starts from
 * BaseDeductionCalculator's list and adds every calculated beam whose model code starts with
 * SKQBKJVA. Cast-in-situ, precast, beam band cast and rib beams are the only types accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using Autodesk.Revit.DB;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKQBKJVA")]
    public class FaBanSkqbkjvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
var ret = base.GetDeductComponents(i);
// The prefix test runs against the full code, so SKQBKJVA-2 passes but SKQBKJV alone does not. A
// matching code on a non-beam type, such as a slab, is also left out. Accepted components are
// appended after whatever the base returned.
foreach (var c in i.Components.Where(m => m.IsCalculated && m.Md.ModelCode.StartsWith("SKQBKJVA") && (m.Md.Type == ComponentType.CastInSituBeam||m.Md.Type == ComponentType.PrecastBeam||m.Md.Type == ComponentType.BeamBandCast||m.Md.Type == ComponentType.RibBeam))) ret.Add(c);
return ret;
}
[MethodImpl(MethodImplOptions.NoInlining)]
        public FaBanSkqbkjvaCalculator()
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
