/*
 * Exports a BaseSquare deduction calculator under the key MNOBACMCC. Because of the NonShared
 * creation policy, the composition container builds a new instance for every import.
 */
#region

using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

#endregion

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    ///     其他面做墙、门、窗、洞和构件扣减算法(外墙面扣减)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.BaseSquare, "MNOBACMCC")]
    public class QiTaMianMnobacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Overriding with an empty body means nothing from CalculatorOptions i is read and nothing
        /// is written into the InterResult o.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
           
        }
    }
}
