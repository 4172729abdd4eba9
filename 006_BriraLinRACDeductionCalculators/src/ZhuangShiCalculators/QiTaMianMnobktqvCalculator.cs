/*
 * Exports a BaseSquare deduction calculator under the key MNOBKTQV. The NonShared creation policy
 * has the container produce a distinct instance for every import, so no state carries over.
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
    ///     --挂板
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.BaseSquare, "MNOBKTQV")]
    public class QiTaMianMnobktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region Main Methods

        /// <summary>
        /// Because the body is empty, the inherited deduction step is replaced, and the InterResult
        /// o goes back to the caller exactly as it arrived.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
           
        }

        #endregion
    }
}
