/*
 * Exports a wall deduction calculator under the key "NQKXLV", created per import, whose deduction
 * step uses NFPMQiangNQKQilvC175.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// 墙抵扣计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKXLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkxlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Overrides the base step without an analyzer suppression.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The result deducts with NFPMQiangNQKQilvC175.
            o.DedcutCompoent<NFPMQiangNQKQilvC175>(i);
        }
    }
}
