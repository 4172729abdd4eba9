/*
 * Calculates one analysis property of a table instance from the calculator options.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public interface ITableCalculator
    {
        AnalysisProperty Calculate(TableInstance tableInstance, CalculatorOptions args);
    }
}
