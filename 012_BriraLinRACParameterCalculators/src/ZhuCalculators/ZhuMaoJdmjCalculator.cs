/*
 * Computes the "JDMJ" parameter of a RevitZhuMaoGongCheng component. The rule's formula text is
 * first preprocessed, then screened by IsJumpFormula against the component table. When the
 * inherited _param is set, the formula is written back and run as a script against the table.
 * Errors are logged onto the InterResult table, and the boolean return only signals whether the
 * screening let the formula through.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC;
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
    [ComponentExport(typeof(IParameterCalculator), ComponentType.RevitZhuMaoGongCheng, "JDMJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuMaoJdmjCalculator : BaseZhuCalculator, IParameterCalculator {
        public bool Calculate(ProjectParameterRuleItem formula, InterResult componentTable, CalculatorOptions calOptions) {
            string formulaText = ProcFormulaValue(formula.Formula, null);
            bool isJumpFormula = IsJumpFormula(formulaText, componentTable);
            if (isJumpFormula) {
                // The flag is always true on this branch, so the message ends with "True"; for
                // component 1024 it reads "构件1024提取意外退出：True".
                componentTable.AddLogError("构件" + componentTable.GetComponentID() + "提取意外退出：" + isJumpFormula);
                return false;
            }

            // All three value-type branches make the same two calls. With a null _param nothing is
            // executed, yet the method still returns true.
            if (_param != null) {
                if (ValType == ValueTypeEnum.Integer) {
                    UpdateFormulaText(formula);
                    ExecuteScript(componentTable);
                }
                else if (ValType == ValueTypeEnum.Float) {
                    UpdateFormulaText(formula);
                    ExecuteScript(componentTable);
                }
                else {
                    UpdateFormulaText(formula);
                    ExecuteScript(componentTable);
                }
            }
            return true;
        }
    }
}
