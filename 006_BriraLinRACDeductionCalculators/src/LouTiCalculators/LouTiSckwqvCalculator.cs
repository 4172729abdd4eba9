/*
 * Selects the components to deduct for a LouTi main component: those whose "统一编号" equals
 * "C-SCKWQV". Host-related "QT" components are searched first, and components inside the main
 * component only when that finds none.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LouTi, "SCKWQV")]
    public class LouTiSckwqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取需要扣减的构件
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            var deductComponents = options.Context.MainComponent.GetHostRelatedComponentInFamilyClassifiedAs("QT").
               Where(IsDeductComponent).ToList();
            // Falls back only on an empty first result; otherwise the hosted matches alone are
            // returned.
            if (deductComponents.Count == 0)
            {
                deductComponents = options.Context.MainComponent.GetComponentsInMainComponent().
                    Where(IsDeductComponent).ToList();
            }

            return deductComponents;
        }

        private bool IsDeductComponent(ModelInstance component)
        {
            // The && guard skips components without the parameter; only the first value is
            // compared, with case-sensitive string equality.
            return component.ParameterExists("统一编号") && component.GetParameterValue("统一编号")[0].StringValue == "C-SCKWQV";
        }
    }
}
