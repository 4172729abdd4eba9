/*
 * Handles PIAOCHUANG components under the "NS" key by centring the component through
 * _GeometryUtils.AlignCenter and registering it. There is no error check and no solid. A geometry
 * that is not an IPiaoChuangGeometry leaves the result empty, without even the model instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PIAOCHUANG, "NS")]
    public class PiaoChuangTsCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var inter = new InterResult();
            var c = options.Component;

            var g = c.Geometry as IPiaoChuangGeometry;
            if (g == null)
                return inter;
            _GeometryUtils.AlignCenter(c);
            inter.AddModelInstance(c);
            return inter;
        }
    }
}
