/*
 * Registers, for the component type under the key "LB", a calculator that reads a member's
 * profile, takes the area of its boundary and the length of its longest side edge, and writes both
 * onto the component type reached through the type chain.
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
    ComponentType.BS_MenChuang_PiaoChuang, "LB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PiaoChuangLbCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var piaoChuangType = c.Component.GetTypeThroughChain(ComponentType.BS_MenChuang_PiaoChuang);
            var member = GetMemberOfProfile(c.Component);
            var frameGeometry = member.GetBoundary();

            var edgearray = member.GetSidesAsAn.GetEdges();
            // Flattens every edge loop into one sequence and keeps the longest edge. With lengths
            // 1.2, 0.8 and 1.2, the first 1.2 edge wins because OrderByDescending is stable. No
            // edges at all makes First throw.
            var frameEdge = edgearray.Cast<IEdgeArray>().SelectMany(a => a.Cast<IEdge>()).OrderByDescending(o => o.GetCurve().Length).First();
            var curve = edgearray.GetCurve(frameEdge);

            //设置标载和设计尺寸
            piaoChuangType.SetPropertyValue(PropertySetType.SystemCalc, "边棂梃围合面积",
                frameGeometry.Area);
            // The length goes to the ImportData set, while the area above goes to SystemCalc.
            piaoChuangType.SetPropertyValue(PropertySetType.ImportData, "边棂梃围合长度", curve.Length);
            return new InterResult() { State = InterState.Successful };
        }
    }
}
