/*
 * Supplies the Sz value for a LanGanFuShouCommon component, passing it to Out and returning it as
 * a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanFuShouCommon, "Sz")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouSzCalculator : BaseCalculator,
        IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // HeightCorner when LforLand is true, else HeightAssembly, both unscaled; this matches
            // the Sd calculator line for line.
            var result = LforLand ? c.Dbv.GetPropValue<double>("HeightCorner") : c.Dbv.GetPropValue<double>("HeightAssembly");
            Out(c, result);
            return InterResult.GetSuccessResult(result);
        }
    }
}
