/*
 * Supplies the Vm value for a LanGanFuShouCommon component, passing it to Out and returning it as
 * a success.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators {
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShouCommon, "Vm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouVmCalculator : BaseCalculator,
    IInitializationCalculator
    {
        /// <summary>
        /// This empty public constructor is one MEF can call for each NonShared instance.
        /// </summary>
        public FuShouVmCalculator()
          
        {
        }
        public InterResult Calculate(CalculatorOptions c)
        {
            // Half of Width when LforLand is true, WidthRoof unscaled otherwise; Sq computes the
            // same.
            var result =  LforLand
                    ? c.Dbv.GetPropValue<double>("Width") / 2:c.Dbv.GetPropValue<double>("WidthRoof");
                Out(c, result);
                return InterResult.GetSuccessResult(result);

        } 
    }

}
