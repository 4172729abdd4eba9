/*
 * Supplies the U value for a LanGanFuShouCommon component, passing it to Out and returning it as a
 * success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanFuShouCommon, "U")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouUCalculator : BaseCalculator, IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // With LforLand true, RadiusCorner is used as is; otherwise CuleValue is divided by 6
            // as a double, so 90 gives 15.0.
            var result = LforLand ? c.Dbv.GetPropValue<double>("RadiusCorner") : c.Dbv.GetPropValue<double>("CuleValue") / 6;
            Out(c, result);
            return InterResult.GetSuccessResult(result);
        }
    }
}
