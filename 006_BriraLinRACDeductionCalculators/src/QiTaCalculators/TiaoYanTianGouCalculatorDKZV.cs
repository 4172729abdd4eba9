using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// 跳仰天沟DK，Z【MU15砖】，不扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangSZB, "DKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorDKZV : BaseDeductionCalculator, IDeductionCalculator
    { }
}
