/*
 * Exported for ComponentType.Liang under the code "GQTFF" with NonShared creation, so each import
 * gets its own instance. Calculate ignores the rule item, interResult and options, and reports
 * success without producing a value.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.ParameterCalculators.LiangCalculators
{
    /// <summary>
    /// 梁盖填份份
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Liang, "GQTFF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangGqtffCalculator : BaseParameterCalculator, IParameterCalculator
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
            // RuleParaValue is never written here, so the value stored on the rule item before the
            // call is what callers read afterwards.
            return true;
        }
    }
}
