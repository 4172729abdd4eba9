/*
 * Exports a wall-type calculator on BaseDeductionCalculator under the key "NQKDFV", a fresh
 * instance per import, whose deduction delegates to the intermediate result using
 * NFPMQiangNQK155C300.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// 现浇雨蓬底板抵扣计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKDFV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkdfvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Replaces the base deduction step without using instance data.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822", Justification = "")]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The result object performs the deduction for this type.
            o.DedcutCompoent<NFPMQiangNQK155C300>(i);
        }
    }
}
