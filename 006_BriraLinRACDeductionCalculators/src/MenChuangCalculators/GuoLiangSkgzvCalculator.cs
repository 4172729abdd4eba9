/*
 * Registers a calculator under the key "SKGZV" whose only override passes straight to the base
 * deduction, so it behaves as BaseDeductionCalculator does.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.DeductionCalculators.MenChuangCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GUOLIANG_VISUAL, "SKGZV")]
    public class GuoLiangSkgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 只做双扣减
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Both arguments reach the base method unchanged and nothing runs before or after it,
            // so removing the override would not change behaviour.
            base.DedcutCompoent(i, o);
        }
    }
}
