/*
 * Computes the area of one face of the first V3_Stair32_ADW_A solid and writes it with the fixed
 * shape "羽扇形". The face is looked up by the solid's SolidId and the structure index. Its area is
 * accumulated edge by edge over every boundary loop.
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
     /// 梯段ST羽坡盲楼梯底面坡度
     /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LteduanLouti, "ST")]
    public class TiDuanStcalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Installs the cached setter before any write, so both writes below go through it.
            c.SetPropertyValue = CashSetPropertyValue(c);

            V3_Stair32_ADW_A f = CloudSolidElement.GetFirstSolidByValueTypeNum(c.Element, ValueTypeNum.V3_Stair32_ADW_A) as V3_Stair32_ADW_A;
            if (f == null)
                return c.EmptyResult;
            int si = c.ExtraInformation.StructureIndex;
            // The structure index picks which face of the solid is measured.
            BriraLin.RvtWrapper.Core.DB.IFace face = c.BaseServices.RetDocSrv.GetGeoValueBySidIndex(f.GetPropertyValue(V3_Stair32_ADW_A.enumSID31.SolidId), si) as BriraLin.RvtWrapper.Core.DB.IFace;
            double area = 0;
            // Each loop's Arc2XyArea edge values are summed, then added across loops. A face with
            // no boundary loops gives Area 0.
            foreach (BriraLin.RvtWrapper.Core.DB.ILoop lo in face.GetSurface().GetBoundaries())
            {
                area += lo.GetEdges().Select((BriraLin.RvtWrapper.Core.DB.IEdge edge) =>
                {
                    return edge.Arc2XyArea();
                }).Sum();
            }
            // Shape is written first, and only the Area write's result is returned.
            c.SetPropertyValue("Shape", "羽扇形");
            return c.SetPropertyValue("Area", area);
        }
        
    }
}
