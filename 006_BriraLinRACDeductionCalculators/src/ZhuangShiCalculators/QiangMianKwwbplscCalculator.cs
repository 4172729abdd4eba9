/*
 * Exports, through MEF, a QiangMian deduction calculator keyed "KWWBPLSC", with a new instance per
 * import under NonShared. All its deduction logic comes from BaseZhuangShiDeductionCalculator,
 * because its only override just delegates.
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
    /// 【强腻】扣除【扣腻子与<b>内/外墙身按抹灰面积</b>重叠部分体积-屏蔽部分扣减】扣减计算器;
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), ComponentType.QiangMian, "KWWBPLSC")]
    public class QiangMianKwwbplscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 精确计算要扣减的墙体
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Hands the same options and InterResult to the base method, so this override adds no
            // steps of its own to the deduction.
            base.DedcutCompoent(i, o);
        }
    }
}
