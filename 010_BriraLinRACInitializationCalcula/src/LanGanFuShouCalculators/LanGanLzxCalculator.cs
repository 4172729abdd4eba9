/*
 * Supplies the Lzx value for a LanGanMenDiSuaLanGan component, passing it to Out and returning it
 * as a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanMenDiSuaLanGan, "Lzx")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanLzxCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // DistanceUD is read only when LforLand is false; otherwise the result is 0.0, unlike
            // L, which reads its property first.
            var result = LforLand ? 0 : c.Dbv.GetPropValue<double>("DistanceUD");
            Out(c,result);
            return InterResult.GetSuccessResult(result);
        }
    }
}
