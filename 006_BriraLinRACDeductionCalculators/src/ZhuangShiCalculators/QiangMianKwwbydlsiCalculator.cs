/*
 * Exports, through MEF, a QiangMian deduction calculator keyed "KWWBYDLSI", with NonShared giving
 * each import a new instance. Every step of its deduction comes from
 * BaseZhuangShiDeductionCalculator, because the override only delegates.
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
    /// 【强腻】扣除【<b>独立墙</b>腻子可装饰面积-扣减<strong>一侧</strong>】扣减计算器;
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), ComponentType.QiangMian, "KWWBYDLSI")]
    public class QiangMianKwwbydlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 精确计算要扣减的墙体
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Passes i and o straight to the base method, so the deduction written into o is
            // wholly the inherited one.
            base.DedcutCompoent(i, o);
        }
    }
}
