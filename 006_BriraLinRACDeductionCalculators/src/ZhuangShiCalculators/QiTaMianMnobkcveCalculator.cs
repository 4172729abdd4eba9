/*
 * Exports a BaseSquare deduction calculator under the key MNOBKCVE. With NonShared creation, each
 * import receives its own instance, so the calculator holds no state across uses.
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
    ///     其他面做墙、门、窗、洞和构件扣减算法(内墙面扣减)
    ///     --找齐不打底
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.BaseSquare, "MNOBKCVE")]
    public class QiTaMianMnobkcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The empty override means this key deducts nothing: the base class step is skipped, and
        /// the InterResult o comes back exactly as it was passed in.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
