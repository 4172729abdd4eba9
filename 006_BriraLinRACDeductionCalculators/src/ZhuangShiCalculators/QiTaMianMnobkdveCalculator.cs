/*
 * Exports a BaseSquare deduction calculator registered as MNOBKDVE. The NonShared policy has the
 * container create a fresh instance for every request rather than reusing one.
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
    ///     --不打底不找齐
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.BaseSquare, "MNOBKDVE")]
    public class QiTaMianMnobkdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The empty body replaces the base class logic, so the call neither reads options i nor
        /// changes the InterResult o, which the caller gets back untouched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
