/*
 * Exported to MEF as the ZhuangJi "Vf" table calculator, with a new instance per import. Calculate
 * also reads height, which drives volume and a solid-area term. Length, width and height are then
 * converted to millimetres and passed with the derived values to GetV.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.TableCalculators.JiChuCalculators
{
    // VF计算器
    [ComponentExport(typeof(ITableCalculator), ComponentType.ZhuangJi, "Vf")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangJiVfCalculators : ZhuangJiTableCalculator, ITableCalculator
    {
        public AnalysisProperty Calculate(TableInstance table, CalculatorOptions options)
        {
            var length = GetLENGTH(table); // 长度
            var width = GetWIDTH(table);   // 宽度
            var height = GetHEIGHT(table); // 高度
            var thickness = GetTHICKNESS(table); // 厚度
            // Mass uses thickness and volume uses height, so the two differ here.
            var mass = table.TableCount * length * width * thickness;
            var volume = table.TableCount * length * width * height;
            // The same section perimeter 2(T+W) times length as the U calculator.
            var surfaceArea = 2 * (thickness + width) * table.TableCount * length;
            // Per table this is 4T(H−T); H = 2 and T = 0.5 give 4 − 1 = 3, then times TableCount.
            var solidArea = table.TableCount *
                ((height * 4 * thickness) - (4 * thickness * thickness));

            // All three dimensions are converted only after the derived values are computed.
            length = FeetUtils.ConvertToMillimeters(length); // (ql)QL
            width = FeetUtils.ConvertToMillimeters(width);   // (kl)KL
            height = FeetUtils.ConvertToMillimeters(height);

            return GetV(table, length, width, height, mass, volume, surfaceArea, solidArea);
        }
    }
}
