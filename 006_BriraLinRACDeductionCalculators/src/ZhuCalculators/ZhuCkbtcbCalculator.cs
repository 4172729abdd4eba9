/*
 * Exported as a NonShared IDeductionCalculator for ZhuRebars under "CKBTCB"; it adds no
 * calculation, leaving all behaviour to BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 混凝土-抗剪（拉）表面处理计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuRebars, "CKBTCB")]
    public class ZhuCkbtcbCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public ZhuCkbtcbCalculator()
        {
            // This is the only value this class contributes to the base calculator's work.
            XuBieInfo = "抗剪拉筋表面处理长度";
        }
    }
}
