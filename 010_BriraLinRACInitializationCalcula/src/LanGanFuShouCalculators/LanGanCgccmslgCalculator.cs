/*
 * Supplies the CGCCMSlg value for a LanGanMenDiSuaLanGan component, using LforLand and Out from
 * the LanGanFuShouCommonCalculators base.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.LanGanMenDiSuaLanGan, "CGCCMSlg")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanCgccmslgCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator {
        public InterResult Calculate(CalculatorOptions c) {
            // When LforLand is true, WidthCrossSupport is handed to Out and returned.
            if (LforLand) {
                var result = c.Dbv.GetPropValue<double>("WidthCrossSupport");
                Out(c, result);
                return InterResult.GetSuccessResult(result);
            }
            // Otherwise Out is not called, and GetSuccessResult gets no value argument.
            return InterResult.GetSuccessResult();
        }
    }
}
