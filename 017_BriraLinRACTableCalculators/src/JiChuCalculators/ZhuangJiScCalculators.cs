/*
 * Exported to MEF as the ZhuangJi "SC" table calculator, with a new instance per import. Calculate
 * reads the table's length, width and thickness and derives mass, volume and side area from them.
 * It then converts length and width to millimetres and hands everything to GetSc.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.TableCalculators.JiChuCalculators
{
    // SC计算器
    [ComponentExport(typeof(ITableCalculator), ComponentType.ZhuangJi, "SC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangJiScCalculators : ZhuangJiTableCalculator, ITableCalculator
    {
        public AnalysisProperty Calculate(TableInstance table, CalculatorOptions options)
        {
            var length = GetLENGTH(table); // 长度
            var width = GetWIDTH(table);   // 宽度
            var thickness = GetTHICKNESS(table); // 厚度
            // Mass and volume use the same product; 2 tables of 3 × 1 × 0.5 give 3.
            var mass = table.TableCount * length * width * thickness;
            var volume = table.TableCount * length * width * thickness;
            // The perimeter 2(L+W) times thickness per table; the same numbers give 2·4·0.5·2 = 8.
            var surfaceArea = 2 * (length + width) * table.TableCount * thickness;

            // Derived values are computed first, so they stay in the unconverted unit while only
            // the lengths passed on are in millimetres.
            length = FeetUtils.ConvertToMillimeters(length); // (ql)QL
            width = FeetUtils.ConvertToMillimeters(width); // (kl)KL

            return GetSc(table, length, width, mass, volume, surfaceArea);
        }
    }
}
