/*
 * Produces a stair Height from a base value picked by structure index and alignment. The landing
 * thickness parameter is subtracted when a landing adjoins, and the LtjHeightIndex parameter is
 * added. Writes go through the setter installed from CashSetPropertyValue, and the element lookup
 * is bracketed by two timing marks.
 */
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;


namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SLouti, "Vm")]
    public class LouTiVmCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            c.SetPropertyValue = CashSetPropertyValue(c);
            c.RecordTimeUsage("LouTiVmCalculator1");
            var F3 = CloudElement.GetFirstElementByValueTypeNum(c.Element, ValueTypeNum.V3_Stair_ADW_A,ValueTypeNum.V12_Stair_ADW_A);
            c.RecordTimeUsage("LouTiVmCalculator2");
            if (F3 == null)
                return c.EmptyResult;
            var index = c.ExtraInformation.StructureIndex;
            var align = (int)c.GetExtraParameter(ExtraParameterKeys.AlignWay);
            // An alignment of 0 returns an empty result without writing.
            if (align == 0)
                return c.EmptyResult;
            // Index 0 reads property 0 only when align is 10, and 0 otherwise. Any other index
            // always reads property 1.
            var F3Height = index == 0 ? (align == 10 ? c.GetElementPropertyValue(F3, 0) : 0) : c.GetElementPropertyValue(F3, 1);

            // Only the existence of a neighbour of the three landing types is checked.
            var nt = c.GetNeighborElements(F3, ValueTypeNum.v4_erlws_m_base, ValueTypeNum.V3_Stair_Landing_B, ValueTypeNum.V3_STAIR_LANDING_RM).FirstOrDefault();
            double dt = 0;
            if (nt != null)
            {
                var thickness = (int)c.GetExtraParameter(ExtraParameterKeys.StairLandingThickness);
                dt += thickness;
            }
            var ltjheighttth = (int)c.GetExtraParameter(ExtraParameterKeys.LtjHeightIndex);
            // Property 1 = 1500, a neighbouring landing of thickness 100 and LtjHeightIndex 20
            // give Height 1500 - 100 + 20 = 1420.
            F3Height = F3Height - dt + ltjheighttth;
            return c.SetPropertyValue("Height", F3Height);
        }
    }
}
