/*
 * Registers, under the key "SSD", a calculator that adds up the lengths of the side edge curves in
 * a member's profile. It writes that total, with two property names, into the SystemCalc set of
 * the component type reached through the type chain.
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
    ComponentType.BS_MenChuang_PiaoChuang, "SSD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PiaoChuangSsdCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var piaoChuangType = c.Component.GetTypeThroughChain(ComponentType.BS_MenChuang_PiaoChuang);

            var profile = GetMemberOfProfile(c.Component);

            var edgearrayarray = profile.GetSidesAsAn.GetEdges();
            // Each edge's curve is taken from the loop that holds it. With loops of 3 and 4 and
            // another of 2, lengtSum becomes 9. With no edges, Sum gives 0.
            var sideCurveSs = (from IEdgeArray edgeArray in edgearrayarray
                               from IEdge edge in edgeArray select edgeArray.GetCurve(edge)).ToList();

            var lengtSum = sideCurveSs.Sum(o => o.Length);

            var geometries = GetGeometries(c.Component);


            //设置标载和设计尺寸
            piaoChuangType.SetPropertyValue(PropertySetType.SystemCalc,
                "下中冒头长度", "总中冒头长度", lengtSum);
            return new InterResult() { State = InterState.Successful };
        }
    }
}
