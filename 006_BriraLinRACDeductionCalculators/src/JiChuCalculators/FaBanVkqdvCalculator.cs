/*
 * Replaces the deduction step for the VKQDV raft-slab calculator. It fetches its own component,
 * then runs GetHangToLiangDeductInfo and GetQiangToLiangDeductInfo on it in that order. Both calls
 * share the same options and result objects.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 筏板VKQDV算量计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.FaBan,"VKQDV")]
    public class FaBanVkqdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var component = GetComponent(i);
            // The component is passed by ref, so this call may replace it, and the next call then
            // works on the replacement. Note that i and o swap positions between the two calls.
            GetHangToLiangDeductInfo(ref component, i, o);
            GetQiangToLiangDeductInfo(ref component, o, i);
        }
    }
}
