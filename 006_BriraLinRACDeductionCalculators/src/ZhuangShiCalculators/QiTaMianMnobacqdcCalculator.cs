/*
 * Exports a BaseSquare deduction calculator keyed MNOBACQDC. The NonShared policy gives each
 * consumer a separate instance rather than one shared singleton.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.BaseSquare, "MNOBACQDC")]
    public class QiTaMianMnobacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    { 
        /// <summary>
        /// No work is done here: the override shadows the base implementation, so o keeps whatever
        /// values it held before the call.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
           
        }
    }
}
