/*
 * Calculates table instances, either every one at once or a single one into a list of analysis
 * properties, and reads one named property of a table instance.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public interface ITableCalculationManager
    {
        void CalculateAllTableInstance();

        IList<AnalysisProperty> CalculateTableInstance(TableInstance tableInstance);

        ComponentProperty GetProperty(TableInstance tableInstance, string attributeName, bool isRealCalculate);
    }
}
