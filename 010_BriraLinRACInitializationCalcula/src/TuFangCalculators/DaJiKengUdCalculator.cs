/*
 * Registers the UD calculator for Tufang components. All the work is done by BaseCalculator.CalcUd
 * on the options, and its value is returned as a successful InterResult.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.TuFangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Tufang, "UD")]
    public class DaJiKengUdCalculator : BaseCalculator, IInitializationCalculator
    {

        public InterResult Calculate(CalculatorOptions c)
        {
            // The value is passed through without conversion, so its type is the one CalcUd
            // returns.
            var retVal = CalcUd(c);

            return new InterResult
            {
                Success = true,
                Value = retVal
            };
        }
    }
}
