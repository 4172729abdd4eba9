using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// 跳仰天沟D2，宽度>85CM， 不做扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangSZB, "D2KZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorD2KZV : BaseDeductionCalculator, IDeductionCalculator
    { }
}
