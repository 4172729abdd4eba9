using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 抢面扣除装饰构件的内墙面块料计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "KWWBKBV")]
    public class QiangMianKwwbkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
