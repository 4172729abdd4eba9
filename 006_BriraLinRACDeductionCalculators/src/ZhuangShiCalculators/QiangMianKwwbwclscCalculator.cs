/*
 * Exports, through MEF, a QiangMian deduction calculator keyed "KWWBWCLSC", creating a new
 * instance per import under NonShared. The deduction itself is inherited from
 * BaseZhuangShiDeductionCalculator, as the override only forwards.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;
using Geom = BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 【强腻】扣除【扣腻子与<b>内/外墙身按抹灰面积</b>重叠部分体积-完全扣减】扣减计算器;
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), ComponentType.QiangMian, "KWWBWCLSC")]
    public class QiangMianKwwbwclscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 精确计算要扣减的墙体
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Forwards i and o unchanged, so any wall deduction recorded in o here is done
            // entirely by the base method.
            base.DedcutCompoent(i, o);
        }
    }
}
