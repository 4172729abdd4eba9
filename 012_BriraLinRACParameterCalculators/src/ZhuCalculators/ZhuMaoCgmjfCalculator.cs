/*
 * Exports a MEF parameter calculator for RevitZhuMaoGongCheng components under the key "CGMJF",
 * created fresh for each import because of the NonShared policy. Its Calculate reports false
 * without reading the rule, the component table or the options.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators {
    /// <summary>
    /// 构件 属性值计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.RevitZhuMaoGongCheng, "CGMJF")]
    public class ZhuMaoCgmjfCalculator : BaseZhuCalculator, IParameterCalculator {
        public bool Calculate(ProjectParameterRuleItem formula, InterResult componentTable, CalculatorOptions calOptions) {
            return false;
        }
    }
}
