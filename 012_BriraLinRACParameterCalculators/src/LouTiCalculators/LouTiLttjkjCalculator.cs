/*
 * Exported for ComponentType.LouTi under the code "LTTJKJ" with NonShared creation. Calculate
 * writes the constant 1 to the rule item for every staircase, regardless of the model instance or
 * options.
 */
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.ParameterCalculators.LouTiCalculators
{
    /// <summary>
    /// 楼梯楼梯踏步块数
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.LouTi, "LTTJKJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiLttjkjCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="projectParameterRuleItem"></param>
        /// <param name="interResult"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool Calculate(ProjectParameterRuleItem projectParameterRuleItem, InterResult interResult, CalculatorOptions options)
        {
            // The value does not depend on interResult or options, so repeated calls always store
            // the same 1.
            projectParameterRuleItem.RuleParaValue = 1;
            // Success is reported unconditionally, because nothing in this method can fail on its
            // own.
            return true;
        }
    }
}
