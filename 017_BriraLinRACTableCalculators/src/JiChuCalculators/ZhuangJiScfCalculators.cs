/*
 * Exported to MEF as the ZhuangJi "SCf" table calculator, with a new instance per import.
 * Calculate reads length, width and thickness, derives mass, volume and side area, converts length
 * and width to millimetres, and passes the lot to GetScf.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.TableCalculators.JiChuCalculators
{
    // SCF计算器
    [ComponentExport(typeof(ITableCalculator), ComponentType.ZhuangJi, "SCf")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangJiScfCalculators : ZhuangJiTableCalculator, ITableCalculator
    {
        public AnalysisProperty Calculate(TableInstance table, CalculatorOptions options)
        {
            var length = GetLENGTH(table); // 长度
            var width = GetWIDTH(table);   // 宽度
            var thickness = GetTHICKNESS(table); // 厚度
            // Mass equals volume here: TableCount·L·W·T; 2 tables of 3 × 1 × 0.5 give 3.
            var mass = table.TableCount * length * width * thickness;
            var volume = table.TableCount * length * width * thickness;
            // The edge perimeter 2(L+W) times thickness, per table; the same inputs give 8.
            var surfaceArea = 2 * (length + width) * table.TableCount * thickness;

            // Conversion comes after the derived values, so only the lengths given to GetScf are
            // in millimetres.
            length = FeetUtils.ConvertToMillimeters(length); // (ql)QL
            width = FeetUtils.ConvertToMillimeters(width);   // (kl)KL

            return GetScf(table, length, width, mass, volume, surfaceArea);
        }
    }
}
