/*
 * For instances that IsYx accepts, divides the summed top face area of the Qiang geometry, passed
 * through FeetUtils.ToMm2 with the argument 10, by the SlDclj property and returns the quotient as
 * SlDXDQXC2. Every other case returns 0.0.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "XDQXC")]
    class QiangXdqxcCalculator : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        
        public InterResult Calculate(CalculatorOptions options)
        {
            double value = 0.0;
            if (IsYx(options.CurrentInstance))
            {
                var xa = 0.0;
                var preq = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
                if (preq != null)
                {
                    var topFaces = preq.TopFaces;
                    xa = topFaces.Sum((IFace face) => face.Area);
                    xa = FeetUtils.ToMm2(xa, 10);
                }
                var property = CalculationManager.GetProperty(options.CurrentInstance, CalculatorKeys.SlDclj, options.IsQd);
                // The division runs only when SlDclj exists and BMath.IsNotZero with 0.001 accepts
                // it, which keeps a zero divisor out.
                if (property != null && BMath.IsNotZero(property.Value, 0.001))
                {
                    // For example, xa 6,000,000 with SlDclj 200 gives 30,000. Without geometry xa
                    // stays 0.0, so the value is 0 even when SlDclj is set.
                    value = xa / property.Value;
                }
            }
            return new InterResult(CalculatorKeys.SlDXDQXC2, value);
        }
    }
}
