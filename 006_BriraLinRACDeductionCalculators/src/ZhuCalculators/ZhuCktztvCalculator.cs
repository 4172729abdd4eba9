/*
 * Exported as a NonShared IDeductionCalculator for ZhuRebars under "CKTZTV"; it declares no
 * calculation, so results come from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 砖混-混凝土-抗剪（拉）过梁体积计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuRebars, "CKTZTV")]
    public class ZhuCktztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public ZhuCktztvCalculator()
        {
            // The constructor sets only this value, and each NonShared instance sets it again.
            XuBieInfo = "抗剪拉筋过梁体积";
        }
    }
}
