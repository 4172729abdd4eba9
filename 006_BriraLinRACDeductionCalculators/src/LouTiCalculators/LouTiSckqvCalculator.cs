/*
 * Selects the components to deduct for a LouTi main component: those whose "统一编号" is exactly
 * "C-SCKQV". It searches host-related "QT" components first and, only when none match, components
 * inside the main component.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LouTi, "SCKQV")]
    public class LouTiSckqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取需要扣减的构件
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            var deductComponents = options.Context.MainComponent.GetHostRelatedComponentInFamilyClassifiedAs("QT").
               Where(IsDeductComponent).ToList();
            // The inner search runs only on an empty first result, so a single hosted match hides
            // any inner components.
            if (deductComponents.Count == 0)
            {
                deductComponents = options.Context.MainComponent.GetComponentsInMainComponent().
                    Where(IsDeductComponent).ToList();
            }

            return deductComponents;
        }

        private bool IsDeductComponent(ModelInstance component)
        {
            // ParameterExists short-circuits the check, so GetParameterValue is read only when the
            // parameter exists; the first value must equal "C-SCKQV" exactly.
            return component.ParameterExists("统一编号") && component.GetParameterValue("统一编号")[0].StringValue == "C-SCKQV";
        }
    }
}
