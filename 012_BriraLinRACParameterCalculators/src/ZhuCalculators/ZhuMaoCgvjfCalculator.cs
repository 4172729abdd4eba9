/*
 * Registers a non-shared IParameterCalculator for RevitZhuMaoGongCheng components under the key
 * "CGVJF" through the ComponentExport attribute, and inherits its shared behaviour from
 * BaseZhuCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Enum;

// ReSharper disable once CheckNamespace
namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators {
    /// <summary>
    /// 构件 属性值计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.RevitZhuMaoGongCheng, "CGVJF")]
    public class ZhuMaoCgvjfCalculator : BaseZhuCalculator, IParameterCalculator {
        /// <summary>
        /// Returns false at once and touches none of its three arguments, so a null rule or table
        /// raises no exception here.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem formula, InterResult componentTable, CalculatorOptions calOptions) {
            return false;
        }
    }
}
