/*
 * Supplies the Sdi value for a LanGanFuShouCommon component from either DistanceSR or half of
 * Width, then passes it to Out and returns it as a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanFuShouCommon, "Sdi")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouSdiCalculator : BaseCalculator, IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // Only the Width branch is halved, in double arithmetic, so Width 1250 gives 625.
            double result = LforLand ? c.Dbv.GetPropValue<double>("DistanceSR") : c.Dbv.GetPropValue<double>("Width") / 2;
            Out(c, result);
            return InterResult.GetSuccessResult(result);
        }
    }
}
