/*
 * Exported to MEF as the ZhuangJi "Sj" table calculator, with a new instance per import. Calculate
 * derives mass, volume and side area from length, width and thickness, then converts length and
 * width to millimetres and delegates to GetScf.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.TableCalculators.JiChuCalculators
{
    // SJ计算器
    [ComponentExport(typeof(ITableCalculator), ComponentType.ZhuangJi, "Sj")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangJiSjCalculators : ZhuangJiTableCalculator, ITableCalculator
    {
        public AnalysisProperty Calculate(TableInstance table, CalculatorOptions options)
        {
            var length = GetLENGTH(table); // 长度
            var width = GetWIDTH(table);   // 宽度
            var thickness = GetTHICKNESS(table); // 厚度
            // Both values are TableCount·L·W·T; 2 tables of 3 × 1 × 0.5 give 3.
            var mass = table.TableCount * length * width * thickness;
            var volume = table.TableCount * length * width * thickness;
            // The perimeter of the L×W face times thickness; the same inputs give 2·4·2·0.5 = 8.
            var surfaceArea = 2 * (length + width) * table.TableCount * thickness;

            // Must follow the derived values above, which keep the unit the getters returned.
            length = FeetUtils.ConvertToMillimeters(length); // (ql)QL
            width = FeetUtils.ConvertToMillimeters(width); // (kl)KL

            // Results come from GetScf.
            return GetScf(table, length, width, mass, volume, surfaceArea);
        }
    }
}
