/*
 * Exports, through MEF, a QiangMian deduction calculator keyed "KWWBBLSC". NonShared gives each
 * import a new instance. Its deduction is wholly the BaseZhuangShiDeductionCalculator one, since
 * the override only forwards to it.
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
    /// 【强腻】扣除【扣腻子与<b>内/外墙身按抹灰面积</b>重叠部分体积-局部扣减】扣减计算器;
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), ComponentType.QiangMian, "KWWBBLSC")]
    public class QiangMianKwwblscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 精确计算要扣减的墙体
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Passes i and o through untouched, so whatever the base method writes into o becomes
            // this calculator's result.
            base.DedcutCompoent(i, o);
        }
    }
}
