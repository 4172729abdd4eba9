/*
 * Exports a wall deduction calculator on BaseQiangCalculator under the key "NQKCQLV", created per
 * import, that deducts through the intermediate result with NFPMQiangNQK155C300.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// 墙抵扣计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKCQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkcqlvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Touches no fields, so the analyzer's "could be static" warning is silenced.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822", Justification = "")]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Options are passed on as received; the result does the work.
            o.DedcutCompoent<NFPMQiangNQK155C300>(i);
        }
    }
}
