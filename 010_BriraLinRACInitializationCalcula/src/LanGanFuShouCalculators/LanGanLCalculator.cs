/*
 * Supplies the L value for a LanGanMenDiSuaLanGan component, passing it to Out and returning it as
 * a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanMenDiSuaLanGan, "L")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanLCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // This is read before the branch, so the lookup runs even when LforLand makes the
            // result 0.
            var lanGanHorizonalDistance = c.Dbv.GetPropValue<double>("LanGanHorizonalDistance");
            // Here 0 becomes the double 0.0.
            var result = LforLand ? 0 : lanGanHorizonalDistance;
            Out(c, result);
            return InterResult.GetSuccessResult(result);
        }
    }
}
