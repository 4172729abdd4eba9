using System;
using System.Data;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// A value of a foundation formula: as text, as a number, and the text without its unit.
    /// </summary>
    public class UnitValueData
    {
        public string Value { get; set; }

        public decimal NumberValue { get; set; }

        public string PureText { get; set; }
    }

    /// <summary>
    /// Products of foundation values.
    /// </summary>
    public static class UnitCalc
    {
        public static decimal Multiply(params decimal[] values)
        {
            return values.Aggregate(1m, (product, value) => product * value);
        }
    }

    /// <summary>
    /// The foundation formulas: a formula is a number written out (+1.000) or the project information
    /// item of its name; its value is read from its table (Name, Value). The component's elevation
    /// (the bottom of its box), its excavation height (the height of its box), and the soil factor
    /// set on it (1 without one), in metres.
    /// </summary>
    public abstract partial class BaseCalculator
    {
        protected DataTable GetFormula(string name)
        {
            decimal number;
            var text = decimal.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : RevitModel == null || RevitModel.ProjInfoMgr == null ? null : RevitModel.ProjInfoMgr.GetProjectInfoText(name);
            var table = new DataTable(name);
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Value", typeof(string));
            if (text != null)
            {
                table.Rows.Add(name, text);
            }
            return table;
        }

        protected DataTable GetForceFormula(string name)
        {
            return GetFormula(name);
        }

        protected UnitValueData GetValueAndUnitFromTable(DataTable table, string unit)
        {
            var text = table == null || table.Rows.Count == 0 ? "0" : Convert.ToString(table.Rows[0]["Value"], CultureInfo.InvariantCulture);
            decimal number;
            decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            return new UnitValueData { Value = text, NumberValue = number, PureText = text };
        }

        /// <summary>
        /// The height between the two ends of a section: the value of its formula.
        /// </summary>
        protected double DaxiaoToubiaogao(CalculatorOptions c, DataTable sectionTable)
        {
            return (double)GetValueAndUnitFromTable(sectionTable, c.Component.Unit).NumberValue;
        }

        protected static decimal GetBiaogao(CalculatorOptions c, string unit)
        {
            var box = c.Component == null || c.Component.Instance == null ? null : c.Component.Instance.get_BoundingBox(null);
            return box == null ? 0m : (decimal)(box.Min.Z * 0.3048);
        }

        protected static decimal GetWatuFangHight(CalculatorOptions c)
        {
            var box = c.Component == null || c.Component.Instance == null ? null : c.Component.Instance.get_BoundingBox(null);
            return box == null ? 0m : (decimal)((box.Max.Z - box.Min.Z) * 0.3048);
        }

        protected static decimal GetTurang(CalculatorOptions c)
        {
            var parameter = c.Component == null ? null : c.Component.GetParameter("土壤");
            decimal factor;
            return parameter != null && decimal.TryParse(parameter.Value.ValueText, NumberStyles.Float, CultureInfo.InvariantCulture, out factor) ? factor : 1m;
        }
    }
}
