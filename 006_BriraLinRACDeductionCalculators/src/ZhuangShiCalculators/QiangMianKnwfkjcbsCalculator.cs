/*
 * Exported as a wall-surface deduction calculator keyed "KNWFKJCBS", with one new instance per
 * import under MEF's NonShared policy. It takes its deduction candidates from the models adjoining
 * the main component and empties DedcutCompoent.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面-按相交构件计算
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        // 函数：返回需要查询的扣除构件 ，从语义上沿着梁找到相交构件
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Returned only when MainComponent is null, so callers get an empty list instead of
            // null.
            List<ModelInstance> comps = new List<ModelInstance>();
            var component = i.MainComponent;
            if (component != null)
            {
                return component.GetAdjoinningModels(i.Session);
            }
            return comps;
        }
        /// <summary>
        /// Skips the base version, leaving i and o untouched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
