/*
 * Supplies the SL value for a LanGanFuShouCommon component as half a height chosen by LforLand,
 * then passes it to Out and returns it as a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanFuShouCommon, "SL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouSlCalculator : BaseCalculator, IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // Height / 2 when LforLand is true, else HeightAssembly / 2; for example, 900 gives
            // 450.0.
            var result = LforLand ? c.Dbv.GetPropValue<double>("Height") / 2 : c.Dbv.GetPropValue<double>("HeightAssembly") / 2;
            Out(c, result);
            return InterResult.GetSuccessResult(result);
        }
    }
}
