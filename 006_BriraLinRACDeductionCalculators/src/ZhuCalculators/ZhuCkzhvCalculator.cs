/*
 * Exported as a NonShared IDeductionCalculator for ZhuRebars under "CKZHV"; the whole calculation
 * is inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 混凝土-抗剪（拉）砖混体积计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuRebars, "CKZHV")]
    public class ZhuCkzhvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public ZhuCkzhvCalculator()
        {
            // This is the only value this class contributes to the base calculator.
            XuBieInfo = "抗剪拉筋砖混体积";
        }
    }
}
