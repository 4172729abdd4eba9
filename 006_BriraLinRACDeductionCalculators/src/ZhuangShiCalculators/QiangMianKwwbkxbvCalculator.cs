using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 抢面扣除装饰构件的卡脖石材面层计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "KWWBKXBV")]
    public class QiangMianKwwbkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
