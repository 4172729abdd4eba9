using System;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.ParameterCalculators.Formulas;

namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    /// <summary>
    /// The type of value a formula gives.
    /// </summary>
    public enum ValueTypeEnum
    {
        Float,
        Integer,
        Text,
    }

    /// <summary>
    /// Column rules computed by a formula: the rule's formula text is prepared (ProcFormulaValue,
    /// which also takes the parameter the formula gives a value to), checked against the result's
    /// values (IsJumpFormula: a formula that names a value the result lacks, or does not parse,
    /// cannot be extracted), and evaluated over them into the result (ExecuteScript).
    /// </summary>
    public abstract partial class BaseZhuCalculator
    {
        private string _formulaText = string.Empty;

        /// <summary>
        /// The parameter the formula gives a value to (null: no formula runs).
        /// </summary>
        protected object _param;

        /// <summary>
        /// The type of value the formula gives (a whole number is rounded).
        /// </summary>
        protected ValueTypeEnum ValType = ValueTypeEnum.Float;

        /// <summary>
        /// The formula's text trimmed (empty without one); the parameter it gives a value to is
        /// kept.
        /// </summary>
        protected string ProcFormulaValue(string formula, object param)
        {
            _param = param;
            _formulaText = (formula ?? string.Empty).Trim();
            return _formulaText;
        }

        /// <summary>
        /// True when the formula cannot be evaluated over the result's values (it names a value the
        /// result lacks or does not parse); an empty formula is not evaluated and never jumps.
        /// </summary>
        protected bool IsJumpFormula(string formulaText, InterResult result)
        {
            if (string.IsNullOrEmpty(formulaText))
            {
                return false;
            }
            try
            {
                Evaluate(formulaText, result);
                return false;
            }
            catch (FormatException)
            {
                return true;
            }
        }

        /// <summary>
        /// Takes the rule's formula as the text to evaluate.
        /// </summary>
        protected void UpdateFormulaText(ProjectParameterRuleItem rule)
        {
            _formulaText = (rule.Formula ?? string.Empty).Trim();
        }

        /// <summary>
        /// Evaluates the formula over the result's values and sets the result's value (rounded for
        /// a whole number); an empty formula sets nothing.
        /// </summary>
        protected void ExecuteScript(InterResult result)
        {
            if (string.IsNullOrEmpty(_formulaText))
            {
                return;
            }
            var value = Evaluate(_formulaText, result);
            result.Value = ValType == ValueTypeEnum.Integer ? Math.Round(value) : value;
        }

        private static double Evaluate(string formula, InterResult result)
        {
            var parser = new FormulaParser();
            foreach (var pair in result.Where(p => p.Value is IConvertible && !(p.Value is string) && !(p.Value is bool)))
            {
                parser.SetValue(pair.Key, Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture));
            }
            return parser.EvalDoubleValue(formula);
        }
    }
}
