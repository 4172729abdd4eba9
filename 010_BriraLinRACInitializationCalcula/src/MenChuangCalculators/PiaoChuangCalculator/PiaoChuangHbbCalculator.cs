/*
 * Handles PIAOCHUANG components under the "HBB" key by right-aligning the component through
 * _GeometryUtils.AliginRight and registering it. No stored error is checked and no solid is built,
 * and a geometry that is not an IPiaoChuangGeometry yields an empty result.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PIAOCHUANG, "HBB")]
    public class PiaoChuangHbbCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var inter = new InterResult();
            var c = options.Component;

            var g = c.Geometry as IPiaoChuangGeometry;
            if (g == null)
                return inter;
            _GeometryUtils.AliginRight(c);
            inter.AddModelInstance(c);
            return inter;
        }
    }
}
