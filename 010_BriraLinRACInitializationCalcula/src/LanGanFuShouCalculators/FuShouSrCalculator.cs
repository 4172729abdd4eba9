/*
 * Supplies the SR value for a LanGanFuShouCommon component as half a width chosen by LforLand,
 * passed to Out and returned as a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanFuShouCommon, "SR")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouSrCalculator : BaseCalculator, IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // Width / 2 when LforLand is true, else WidthAssembly / 2; for example, 1000 gives
            // 500.0.
            var result = LforLand ? c.Dbv.GetPropValue<double>("Width") / 2 : c.Dbv.GetPropValue<double>("WidthAssembly") / 2;
            Out(c, result);
            return InterResult.GetSuccessResult(result);
        }
    }
}
