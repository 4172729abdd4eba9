using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 抢面扣除装饰构件的天棚骨架面积计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWBKTQV")]
    public class QiangMianKwwbktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 构件计算
        /// </summary>
        /// <param name="i">扣减计算参数</param>
        /// <param name="o">被扣减构件的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // 在计算器运行之前，已经通过GetDeductComponents方法，
            // 将当前构件的需扣减构件，添加到i.DeductComponents属性上了，用户无需再进行额外过滤
            WriteKVMianji(i.DeductComponents, o);
        }
    }
}
