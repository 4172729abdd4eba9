/*
 * Exported to MEF as the ZhuangJi "U" table calculator, with a new instance per import. Calculate
 * reads length, width and thickness and derives mass, volume and a surface area that runs along
 * the length. It then converts length and width to millimetres and passes everything to GetU.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.TableCalculators.JiChuCalculators
{
    // U计算器
    [ComponentExport(typeof(ITableCalculator), ComponentType.ZhuangJi, "U")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangJiUCalculators : ZhuangJiTableCalculator, ITableCalculator
    {
        public AnalysisProperty Calculate(TableInstance table, CalculatorOptions options)
        {
            var length = GetLENGTH(table); // 长度
            var width = GetWIDTH(table);   // 宽度
            var thickness = GetTHICKNESS(table); // 厚度

            // 质量
            var mass = table.TableCount * length * width * thickness;
            // 体积
            var volume = table.TableCount * length * width * thickness;
            // Unlike the SC-type calculators, this is the section perimeter 2(T+W) times length; 2
            // tables of 3 × 1 × 0.5 give 2·1.5·2·3 = 18.
            var surfaceArea = 2 * (thickness + width) * table.TableCount * length;

            // Only the lengths are converted; mass, volume and area keep the getters' unit.
            length = FeetUtils.ConvertToMillimeters(length); // (ql)QL
            width = FeetUtils.ConvertToMillimeters(width); // (kl)KL

            return GetU(table, length, width, mass, volume, surfaceArea);
        }
    }
}
