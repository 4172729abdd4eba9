/*
 * Returns the inherited CalJc value for the current instance as the SlDXL result.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "L")]
    class QiangLCalculator : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            // CalJc's value is passed through as is, with no rounding, clamping or zero check
            // here.
            double value = CalJc(options.CurrentInstance);
           return new InterResult(CalculatorKeys.SlDXL, value);
        }
    }
}
