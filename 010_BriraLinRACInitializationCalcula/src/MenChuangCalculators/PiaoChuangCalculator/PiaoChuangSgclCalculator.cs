/*
 * Handles PIAOCHUANG components under the "SGCL" key. It rethrows any error stored on the
 * component and registers the component. For an IPiaoChuangGeometry it sets GeometryResult to a
 * cuboid of length, thickness and height, with no alignment step.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PIAOCHUANG, "SGCL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PiaoChuangSgclCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var inter = new InterResult();
            var runner = options.Work;
            var doc = runner.Document;
            var c = options.Component;
            var err = c.Error;
            if (err != null)
                throw err;

            // Registration comes before the geometry check, so the component is in the result even
            // when the cast fails.
            inter.AddModelInstance(c);

            var g = c.Geometry as IPiaoChuangGeometry;
            if (g == null)
                return inter;

            var solid = doc.SolidCreator.CreateCuboidSolid(g.GetLength(), g.GetThickness(), g.GetHeight());
            c.GeometryResult = solid;
            return inter;
        }
    }
}
