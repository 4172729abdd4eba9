/*
 * Exports a BaseSquare deduction calculator keyed MNOBKJCBS. It overrides two base steps: the
 * deduction step leaves results alone, and the component lookup supplies no collection at all.
 * NonShared creation gives each import its own instance.
 */
#region

using System.Collections.Generic;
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
    ///     --交接不处理
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.BaseSquare, "MNOBKJCBS")]
    public class QiTaMianMnobkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The empty body skips the base deduction, so the InterResult o is left as passed.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
           
        }

        /// <summary>
        /// The options i are ignored, so this key never contributes components to deduct.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The result is null rather than an empty list, so no ModelInstance collection is
            // handed back.
            return null;
        }
    }
}
