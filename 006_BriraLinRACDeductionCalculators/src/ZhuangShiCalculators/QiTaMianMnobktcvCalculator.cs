/*
 * Exports a BaseSquare deduction calculator keyed MNOBKTCV. Under NonShared creation, every
 * consumer gets its own instance, so calls on one object cannot affect another.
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
    ///     --打底找齐
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.BaseSquare, "MNOBKTCV")]
    public class QiTaMianMnobktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Nothing happens in this override: the base class step is replaced, so the options i go
        /// unused and o keeps its incoming values.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
