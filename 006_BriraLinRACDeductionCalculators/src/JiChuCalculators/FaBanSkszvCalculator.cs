/*
 * Adds precast side boards made of profiled steel sheet or steel deck to the base deduction list
 * for concrete form boards coded SKSZV. The selection uses the component type and its material
 * text, not the model code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKSZV")]
    public class FaBanSkszvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
var ret = base.GetDeductComponents(i);
// A board with a null or empty material is skipped. One whose material contains 压型钢板 or 钢承板 is
// appended after the base entries, for example a precast side board described as 钢承板. Other
// component types are ignored.
foreach (var c in i.Components.Where(m => m.IsCalculated && m.Md.Type == ComponentType.PrecastSideBoard && !string.IsNullOrEmpty(m.Md.Material) &&(m.Md.Material.Contains("压型钢板") ||m.Md.Material.Contains("钢承板")))) ret.Add(c);
return ret;
}
[MethodImpl(MethodImplOptions.NoInlining)]
        public FaBanSkszvCalculator()
        {
        }
    }

}
