/*
 * Registers, under the key "SSNZ", a calculator that adds up the surface areas of the solids in a
 * component's geometry. It writes the total to one SystemCalc property of the component type
 * reached through the type chain. The lengths of the profile's side edges are also summed along
 * the way.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    [ComponentExport(typeof(IInitializationCalculator),
    ComponentType.BS_MenChuang_PiaoChuang, "SSNZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PiaoChuangSsnzCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //获取构件类型
            var piaoChuangType = c.Component.GetTypeThroughChain(ComponentType.BS_MenChuang_PiaoChuang);
            //获取构件的顶面轮廓

            var profile = GetMemberOfProfile(c.Component);


            var edgearrayarray = profile.GetSidesAsAn.GetEdges();
            var sideCurveSs = (from IEdgeArray edgeArray in edgearrayarray
                               from IEdge edge in edgeArray select edgeArray.GetCurve(edge)).ToList();

            var lengtSum = sideCurveSs.Sum(o => o.Length);

            var geometries = GetGeometries(c.Component);


           
                 
            double areaSum = 0;
            // The property is written inside the loop, so each pass overwrites it with the total
            // so far. With areas 5 and 7 it is set to 5, then 12. With no geometry objects it is
            // never set.
            foreach (var item in geometries.GeometryObjects)
            {
                // Every item must be an ISolid or the cast throws. The identity transform leaves
                // the solid in place, so its area is unchanged.
                var solidStatic = SolidUtils.CreateTransformed((ISolid)item,
 Transform.Identity);

                var area = solidStatic.SurfaceArea;
                areaSum += area;



                //设置标载和设计尺寸
                piaoChuangType.SetPropertyValue(PropertySetType.SystemCalc,
                    "上内藏头减去相交部分面积之和", areaSum);
                    
                    
            }
             
            return new InterResult() { State = InterState.Successful };
        }
    }
}
