using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 抢面扣除装饰构件的天棚抹灰计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.QiangMian, "KWWBKTLV")]
    public class QiangMianKwwbktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
