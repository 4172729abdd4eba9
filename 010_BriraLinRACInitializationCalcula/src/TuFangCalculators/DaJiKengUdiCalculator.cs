/*
 * Registers the Udi calculator for Tufang components. It delegates entirely to
 * BaseCalculator.CalcUdi with the given options and wraps the value in an InterResult.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.TuFangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Tufang, "Udi")]
    public class DaJiKengUdiCalculator : BaseCalculator, IInitializationCalculator

    {

        public InterResult Calculate(CalculatorOptions c)
        {
            // Success is fixed at true, so any error in CalcUdi can only surface as an exception.
            var retVal = CalcUdi(c);
            return new InterResult
            {
                Success = true,
                Value = retVal
            };
        }
    }
}
