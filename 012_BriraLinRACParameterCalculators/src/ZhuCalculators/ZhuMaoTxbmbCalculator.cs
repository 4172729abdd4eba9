/*
 * Exposes a calculator for the key "TXBMB" on RevitZhuMaoGongCheng components to MEF composition.
 * NonShared creation gives every import its own instance, so no base-class state is shared between
 * callers.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

// ReSharper disable once CheckNamespace
namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators {
    /// <summary>
    /// 构件 属性值计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.RevitZhuMaoGongCheng, "TXBMB")]
    public class ZhuMaoTxbmbCalculator : BaseZhuCalculator, IParameterCalculator {
        /// <summary>
        /// Ignores its arguments and always reports false to the caller.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem formula, InterResult componentTable, CalculatorOptions calOptions) {
            return false;
        }
    }
}
