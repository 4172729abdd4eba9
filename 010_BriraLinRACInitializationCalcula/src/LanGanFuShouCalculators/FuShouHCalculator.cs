/*
 * Supplies the H value for a LanGanFuShouCommon component: Height when LforLand is true, otherwise
 * HeightAssembly, handed to Out and returned as a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShouCommon, "H")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouHCalculator : BaseCalculator,
    IInitializationCalculator
    {
        public FuShouHCalculator()
          
        {
        }
        public InterResult Calculate(CalculatorOptions c)
        {
            // Neither branch scales the property, so Height 900 yields 900, unlike SL, which
            // halves it.
            var result = LforLand
                        ? c.Dbv.GetPropValue<double>("Height") : c.Dbv.GetPropValue<double>("HeightAssembly");
                    Out(c, result);
                    return InterResult.GetSuccessResult(result);
        } 
    }

}
