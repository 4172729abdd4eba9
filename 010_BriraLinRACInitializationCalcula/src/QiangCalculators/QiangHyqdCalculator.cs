/*
 * Sets SlHYQD to the instance's SlHeigth value, but only for instances that the inherited IsYx
 * check accepts. Every other instance, and any instance without an SlHeigth property, gets 0.0.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PropertyDefines = BriraLin.RAC.Core.DB.Property.PropertyDefines;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "HYQD")]
    class QiangHyqdCalculator : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            double value = 0.0;
            if (IsYx(options.CurrentInstance))
            {
                // The value is read through CalculationManager under CalculatorKeys.SlHeigth, with
                // the same IsQd flag the caller passed in options.
                var thickness = CalculationManager.GetProperty(
                    options.CurrentInstance, CalculatorKeys.SlHeigth, options.IsQd);
                if (thickness != null)
                {
                    value = thickness.Value;
                }
            }
            return new InterResult(CalculatorKeys.SlHYQD, value);
        }
    }
}
