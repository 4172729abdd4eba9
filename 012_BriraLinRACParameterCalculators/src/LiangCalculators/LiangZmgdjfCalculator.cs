/*
 * Exported for ComponentType.Liang under the code "ZMGDJF", with a new instance created for each
 * import. Calculate reports success without reading its inputs or setting a value. Two private
 * helpers each take a list of beam ModelInstances plus the options and return null, and Calculate
 * calls neither of them.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.ParameterCalculators.LiangCalculators
{
    /// <summary>
    /// 梁侧面高度的计算器
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Liang, "ZMGDJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangZmgdjfCalculator : BaseParameterCalculator, IParameterCalculator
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
            // Neither options.ModelInstance nor the helpers below are used, so RuleParaValue stays
            // as it was and true is returned for every beam.
            return true;
        }

        /// <summary>
        /// 钩出变截面梁中的直身梁，并且至少有一个面长度相等，面积最小的面作为计算的轮廓面
        /// </summary>
        /// <param name="liangs"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        private ModelInstance GetStraightLiang(IList<ModelInstance> liangs, CalculatorOptions options)
        {
            // Null is returned for every input, including an empty or null list, so any caller
            // must handle a missing beam.
            return null;
        }

        /// <summary>
        /// 钩出变截面梁中的非直身梁
        /// </summary>
        /// <param name="liangs"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        private ModelInstance GetNonStraightLiang(IList<ModelInstance> liangs, CalculatorOptions options)
        {
            // Like the straight-beam helper, this ignores both arguments and yields null whatever
            // list it is given.
            return null;
        }
    }
}
