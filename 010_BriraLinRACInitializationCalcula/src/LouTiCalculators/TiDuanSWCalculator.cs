/*
 * Computes the area of one face of the first V3_Stair31_ADW_A solid and writes it with the fixed
 * shape "羽扇形". The face is found from the solid's SolidId and the structure index, and its area is
 * summed from per-edge Arc2XyArea values over all boundary loops. Writes go through the setter
 * installed from CashSetPropertyValue.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{    /// <summary>
    /// 梯段混凝土楼梯底面坡度
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LteduanLouti, "SW")]
    public class TiDuanSwcalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            c.SetPropertyValue = CashSetPropertyValue(c);
            V3_Stair31_ADW_A F3 = CloudSolidElement.GetFirstSolidByValueTypeNum(c.Element, ValueTypeNum.V3_Stair31_ADW_A) as V3_Stair31_ADW_A;
            // Without a V3_Stair31_ADW_A solid, the empty result is returned before any write.
            if (F3 == null)
                return c.EmptyResult;
            int index = c.ExtraInformation.StructureIndex;
            BriraLin.RvtWrapper.Core.DB.IFace face = c.BaseServices.RetDocSrv.GetGeoValueBySidIndex(F3.GetPropertyValue(V3_Stair31_ADW_A.enumSID31.SolidId), index) as BriraLin.RvtWrapper.Core.DB.IFace;
            double area = 0;
            // Contributions are summed per loop and then across loops, so a face without
            // boundaries yields Area 0.
            foreach (BriraLin.RvtWrapper.Core.DB.ILoop lo in face.GetSurface().GetBoundaries())
            {
                area += lo.GetEdges().Select(edge =>
                {
                    return edge.Arc2XyArea();
                }).Sum();
            }
            // Shape is set first, and only the Area write's result is returned.
            c.SetPropertyValue("Shape", "羽扇形");
            return c.SetPropertyValue("Area", area);
        }
      
    }
}
