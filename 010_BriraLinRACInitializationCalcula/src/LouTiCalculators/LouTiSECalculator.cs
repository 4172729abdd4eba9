/*
 * Derives a stair Height and Thickness from the first stair element found. Height is a base value
 * chosen by structure index and alignment, plus the LGCCQ thickness, scaled to 80 percent.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RvtWrapper.Core;


namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{
    /// <summary>
    /// 楼梯图层SE部件计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SLouti, "Se")]
    public class LouTiSeCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var F3 = CloudElement.GetFirstElementByValueTypeNum(c.Element, ValueTypeNum.V3_Stair_ADW_A, ValueTypeNum.V12_Stair_ADW_A);
            if (F3 == null)
                return c.EmptyResult;

            var index = c.ExtraInformation.StructureIndex;
            var align = (int)c.GetExtraParameter(ExtraParameterKeys.AlignWay);
            // An alignment of 0 yields an empty result before any property is written.
            if (align == 0)
                return c.EmptyResult;
            // Index 0 reads property 1 unless align is 10, which gives 0. Any other index reads
            // property 0 only when align is 10, and 0 otherwise.
            var F3Height = index == 0 ? (align == 10 ? 0 : c.GetElementPropertyValue(F3, 1)) :
                (align == 10 ? c.GetElementPropertyValue(F3, 0) : 0);

            double thickness = c.GetElementPropertyValue(F3, "LGCCQ");

            double height = F3Height + thickness;

            // Property 1 = 3000 and thickness 120 give Height (3000 + 120) * 0.8 = 2496. Thickness
            // is written unscaled.
            c.SetPropertyValue("Height", height * 0.8);
            return c.SetPropertyValue("Thickness", thickness);
        }
    }
}
