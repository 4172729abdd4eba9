/*
 * Exports a ComponentType.QiangQun deduction calculator under the key MNQFEKGLV, and its deduction
 * reads the CurEntity entry from the calculation options, then returns with the result untouched.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Because the policy is NonShared, MEF builds a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQFEKGLV")]
    public class QiangQunMnqfekglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减构件体积
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var curEntity = i.CalcOption.Options["CurEntity"];
            // The as cast yields null instead of throwing when the CurEntity entry is not an
            // InterResult.
            var to = curEntity as InterResult;
            // Neither o nor the current entity is changed before the return.
            return;
        }
    }
}
