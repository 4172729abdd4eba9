/*
 * Supplies the XDQXC value for a LanGanFuShouCommon component, passing it to Out and returning it
 * as a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanFuShouCommon, "XDQXC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouXdqxcCalculator : BaseCalculator, IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // DistanceSR when LforLand is true, else half of Width, so 1250 gives 625.0; Sdi
            // computes the same.
            var result = LforLand ? c.Dbv.GetPropValue<double>("DistanceSR") : c.Dbv.GetPropValue<double>("Width") / 2;
            Out(c, result);
            return InterResult.GetSuccessResult(result);
        }
    }
}
