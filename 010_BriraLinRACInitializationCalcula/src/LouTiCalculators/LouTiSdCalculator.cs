/*
 * Computes a stair Height from a base value picked by structure index and alignment, lowered by
 * the landing thickness parameter when the stair has an adjoining landing. It writes that Height,
 * then the element's LGCCQ value as Thickness. No cached setter is installed here, so the writes
 * use the setter that c already carries.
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
{/// <summary>
 /// 楼梯图层SD部件计算器
 /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SLouti, "SD")]
    public class LouTiSdCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The two timing marks bracket the element lookup.
            c.RecordTimeUsage("LouTiVmCalculator1");
            var F3 = CloudElement.GetFirstElementByValueTypeNum(c.Element, ValueTypeNum.V3_Stair_ADW_A,
                ValueTypeNum.V12_Stair_ADW_A);
            c.RecordTimeUsage("LouTiVmCalculator2");
            if (F3 == null)
                return c.EmptyResult;
            var index = c.ExtraInformation.StructureIndex;
            var align = (int)c.GetExtraParameter(ExtraParameterKeys.AlignWay);
            if (align == 0)
                return c.EmptyResult;
            // Index 0 reads property 0 only when align is 10, and 0 otherwise. Any other index
            // always reads property 1, whatever the alignment.
            var F3Height = index == 0 ? (align == 10 ? c.GetElementPropertyValue(F3,0) : 0) : c.GetElementPropertyValue(F3, 1);
            
            // Only whether a neighbour of the three landing types exists matters; none of its own
            // values are read.
            var nt = c.GetNeighborElements(F3, ValueTypeNum.v4_erlws_m_base, ValueTypeNum.V3_Stair_Landing_B,
                ValueTypeNum.V3_STAIR_LANDING_RM).FirstOrDefault();
            double dt = 0;
            if (nt != null)
            {
                var thickness = (int)c.GetExtraParameter(ExtraParameterKeys.StairLandingThickness);
                dt += thickness;
            }
            var distth = c.GetElementPropertyValue(F3, "LGCCQ");
            // Property 1 = 1500 with a neighbouring landing and StairLandingThickness 100 gives
            // Height 1400. With no neighbour, dt stays 0.
            double height = F3Height - dt;
            // Thickness is written by chaining on the InterResult returned for Height.
            return c.SetPropertyValue("Height", height)
                .SetPropertyValue("Thickness", distth);
        }
    }
}
