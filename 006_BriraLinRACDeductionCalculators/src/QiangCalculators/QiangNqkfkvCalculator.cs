/*
 * Exports a wall deduction calculator under the key "NQKFKV", one instance per import, that
 * differs from its neighbours in deducting with NFPMQiangNQKJKBC200 as the property type.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// 砼墙抵扣计算
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NQKFKV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNqkfkvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// No instance state is read, hence the analyzer suppression.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822", Justification = "")]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The generic argument selects NFPMQiangNQKJKBC200; options pass straight through.
            o.DedcutCompoent<NFPMQiangNQKJKBC200>(i);
        }
    }
}
