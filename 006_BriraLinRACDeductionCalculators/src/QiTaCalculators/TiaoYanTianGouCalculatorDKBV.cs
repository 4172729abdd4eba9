using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// 跳仰天沟DK，宽度>85CM，不做扣算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangSZB, "DKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorDKBV : BaseDeductionCalculator, IDeductionCalculator
    { }
}
