/*
 * Builds the Dujichengtai "Sm" initialization result from two forced formulas, "底标高" and "+1.000",
 * both read in the component's unit. The result carries two forms of the same figure: display text
 * made by joining the first formula's plain text with the offset's value, and a parsed numeric
 * value equal to their sum. The unit is copied from the component.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using RacUnit = BriraLin.RAC.Geometry.Unit;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using System.Data;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// 独基成台顶面标高计算器。<br/>
    /// 绝对标高=下沉值+1.000（绝对高度，不等于覆盖高度数据）
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.Dujichengtai, "Sm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DujiChengtaiSmCalculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员

        public InterResult Calculate(CalculatorOptions c)
        {
            DataTable table = this.GetForceFormula("底标高");
            UnitValueData data = base.GetValueAndUnitFromTable(table, c.Component.Unit);
            DataTable tableFmt = this.GetForceFormula("+1.000");
            UnitValueData dataFmt = base.GetValueAndUnitFromTable(tableFmt, c.Component.Unit);
            InterResult result = new InterResult();
            // Text is built by string concatenation, so it shows the two parts side by side rather
            // than their sum. Only ParseValue holds the added number.
            result.Text = data.PureText + dataFmt.Value;
            // The offset is scaled by RacUnit.GetRatio() before adding, so it matches the unit of
            // data.NumberValue. Removing the ratio would mix units.
            result.ParseValue = (data.NumberValue + dataFmt.NumberValue * RacUnit.GetRatio()).ToString();　
            result.Unit = c.Component.Unit;
            return result;
        }

        #endregion
    }
}
