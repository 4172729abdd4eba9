/*
 * Exported as a NonShared IDeductionCalculator for ZhuRebars under "CKAZV"; it adds no logic, so
 * every result comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 混凝土-抗剪（拉）安装项计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuRebars, "CKAZV")]
    public class ZhuCkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public ZhuCkazvCalculator()
        {
            // This is the only state this class supplies to the inherited base calculation.
            XuBieInfo = "抗剪拉筋安装，按拉结筋项目执行。";
        }
    }
}
