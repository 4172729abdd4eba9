/*
 * Registers the "NVKGZV" calculator for ComponentType.Qiang, built on BaseQiangCalculator.
 * GetDeductComponents lets DeductionUtil choose the instances to deduct, and DedcutCompoent then
 * writes two values onto each returned component: the host's deduction-in amount, and what remains
 * after the component's own DeductionAmount is subtracted.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Rules;
using Component = BriraLin.RAC.Core.DB.Component.Instances.ModelInstance;
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKGZV")]
    public class QiangNvkgzvCalculator : BaseQiangCalculator, IDeductionCalculator {
        /// <summary>
        /// Passes i.Component straight to DeductionUtil.GetNvkgzvDeductInstance and returns that
        /// list unchanged.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            var hostInstance = i.Component;
            return DeductionUtil.GetNvkgzvDeductInstance(hostInstance);
        }

        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            var returnComponent = i.Component as Component;
            // Only ModelInstance components are handled. When the rule's DeductionType is not
            // Host, hostComponent is the same object as returnComponent.
            if (returnComponent != null) {
                //当前计算的构件
                var hostComponent = i.CurrentCalERule.DeductionType == (int)QuotaRuleDeductionType.Host ? i.OriginalComponent as Component : i.Component as Component;
                //返回值获取
                double inValueAmount = hostComponent.GetValCondition(CalculateConstant.DeductionInAmountDual, () => 0);
                double deductionAmount = returnComponent.GetValCondition(CalculateConstant.DeductionAmount, () => 0);
                //判定是否是扣项,只能基于构件扣构件
                returnComponent.SetValCondition(CalculateConstant.DeductionInAmountDual, (() => { return inValueAmount; }));
                // Example: a host DeductionInAmountDual of 5.0 and a DeductionAmount of 1.2 give
                // 3.8. Both inputs default to 0 when unset.
                returnComponent.SetValCondition(CalculateConstant.DeductionInAmount, (() => {
                    return inValueAmount - deductionAmount;
                }));
                //判断返回的构件是否是基于构件的扣减,因为识别基于材料或者构件的扣减规则
                returnComponent.SetValCondition("IsComponentDedcut", () => {
                    // The amounts above are captured once, but this lambda re-reads the host's
                    // DeductionInAmountDual each time it runs, and a positive value marks the
                    // deduction as component-based.
                    return hostComponent.GetValCondition(CalculateConstant.DeductionInAmountDual, () => 0) > 0;
                });

            }
        }
    }
}
