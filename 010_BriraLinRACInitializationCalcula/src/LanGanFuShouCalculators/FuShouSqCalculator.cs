/*
 * Supplies the Sq value for a LanGanFuShouCommon component, passing it to Out and returning it as
 * a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShouCommon, "Sq")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouSqCalculator : BaseCalculator,
    IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
                // Only Width is halved: with LforLand true, Width 1200 gives 600, while with it
                // false, WidthRoof 1200 stays 1200.
                var result = LforLand
                        ? c.Dbv.GetPropValue<double>("Width") / 2 : c.Dbv.GetPropValue<double>("WidthRoof");
                    Out(c, result);
                    return InterResult.GetSuccessResult(result);

        } 
    }

}
