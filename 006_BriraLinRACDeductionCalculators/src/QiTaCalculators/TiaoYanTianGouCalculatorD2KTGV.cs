using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// 跳仰天沟D2，宽度<=65CM ，不计算扣减混凝土，碎石哦垫层
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangSZB, "D2KTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorD2KTGV : BaseDeductionCalculator, IDeductionCalculator
    { }
}
