/*
 * Extends the base deduction list for concrete form boards coded SKNQV with curtain-wall mullions
 * framed in steel or aluminium alloy. It picks these from the calculated components in the
 * options. The base list is fetched first and the matches are appended to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;
using Autodesk.Revit.DB;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKNQV")]
    public class FaBanSknqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
var ret = base.GetDeductComponents(i);
// A component is added only if it is calculated, its type name contains 玻璃幕墙竖梃, and its material
// contains 钢框 or 铝合金框. A null type or material is skipped rather than tested. For example, a
// mullion whose material is 铝合金框 is added, while one with no material is not.
foreach (var c in i.Components.Where(m => m.IsCalculated &&m.Md.ComponentType != null&& m.Md.ComponentType.Name.Contains("玻璃幕墙竖梃") && m.Md.Material != null && (m.Md.Material.Contains("钢框") || m.Md.Material.Contains("铝合金框")))) ret.Add(c);
return ret;
}
[MethodImpl(MethodImplOptions.NoInlining)]
        public FaBanSknqvCalculator()
        {
        }

[MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsRemove(ModelInstance i)
        {
            return i.RelatedComponents != null && i.RelatedComponents.Any(m => m.Md.Type == ComponentType.CurtainWallInnerPanel);
        }
    }

}
