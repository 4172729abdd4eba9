using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// 跳仰天沟D2，宽度>65CM，小于85CM ，不计算扣减混凝土pn 
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangSZB, "D2KQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorD2KQV : BaseDeductionCalculator, IDeductionCalculator
    { }
}
