/*
 * Exported as a NonShared IDeductionCalculator for ZhuRebars under "CKTJV";
 * BaseDeductionCalculator supplies all behaviour, and this class sets only XuBieInfo.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 混凝土-抗剪（拉）体积计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuRebars, "CKTJV")]
    public class ZhuCktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public ZhuCktjvCalculator()
        {
            // This is the one value this class adds to the inherited calculation.
            XuBieInfo = "抗剪拉筋体积";
        }
    }
}
