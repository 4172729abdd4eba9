/*
 * Counts skirting blocks for the deducting components of a wall-surface host, but only for those
 * above the host's base offset. GetDeductComponents narrows the base list by comparing base
 * offsets and stores the result on i.DeductComponents. DedcutCompoent then writes block counts
 * from that stored list with WriteKVKuaishu, so the filter has effect only when
 * GetDeductComponents has run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 抢面扣除装饰构件的踢脚板块数计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWBKJCBS")]
    public class QiangMianKwwbkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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
            WriteKVKuaishu(i.DeductComponents, o);
        }
        /// <summary>
        /// 获取需扣除构件
        /// </summary>
        /// <param name="i">抢面扣减计算参数</param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // 1、获取到当前构件需扣除构件列表
            var deducts = base.GetDeductComponents(i);
            // 2、过滤有指定标高的构件
            i.DeductComponents = deducts.Where(e =>
            {
                // The comparison is strict, so equal offsets are dropped: with a host at 0.0, a
                // component at 0.15 is kept and one at 0.0 is not.
                return e.Params.GetValue(StandardParams.BaseOffset.Code).ToDouble()
                    > i.Host.Params.GetValue(StandardParams.BaseOffset.Code).ToDouble();
            }).ToList();
            // Returns the same list it stored, so the caller and DedcutCompoent work on one
            // filtered set.
            return i.DeductComponents;
        }
    }
}
