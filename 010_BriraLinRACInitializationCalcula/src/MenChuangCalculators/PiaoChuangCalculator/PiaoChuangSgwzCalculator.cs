/*
 * Handles PIAOCHUANG components under the "SGWZ" key. After rethrowing any stored component error
 * and registering the component, it centres an IPiaoChuangGeometry component and sets
 * GeometryResult to a sphere.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PIAOCHUANG, "SGWZ")]
    public class PiaoChuangSgwzCalculator : BaseCalculator, IInitializationCalculator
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

            inter.AddModelInstance(c);

            var g = c.Geometry as IPiaoChuangGeometry;
            if (g == null)
                return inter;
            // Centring happens before the sphere is assigned; the sphere is built from
            // g.GetLength() alone, and thickness and height are not read.
            _GeometryUtils.AlignCenter(c); 
            var solid = doc.SolidCreator.CreateSphere(g.GetLength());
            c.GeometryResult = solid;
            return inter;
        }
    }
}
