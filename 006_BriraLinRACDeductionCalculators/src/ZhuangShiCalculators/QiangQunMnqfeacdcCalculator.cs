/*
 * Exports a ComponentType.QiangQun deduction calculator under the key MNQFEACDC, and its component
 * deduction leaves the result untouched.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Because the policy is NonShared, MEF builds a new instance for each import, so no state
    /// carries over between uses.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQFEACDC")]
    public class QiangQunMnqfeacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构件体积
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // This override does nothing and returns at once, so the base deduction never runs for
            // this key and o stays as given.
            return;
        }
    }
}
