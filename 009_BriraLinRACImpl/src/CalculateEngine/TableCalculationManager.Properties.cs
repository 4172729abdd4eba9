using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Impl.CalculateEngine
{
    /// <summary>
    /// Gets one property of a table instance: kept from before, or from the table calculator of its
    /// component type and code.
    /// </summary>
    public partial class TableCalculationManager
    {
        /// <param name="recalculate">true drops the value kept from before and calculates again;
        /// false takes the kept value when there is one</param>
        private AnalysisProperty GetPropertyFromProjectInfo(TableInstance tableInstance, PropertyItem propertyItem, bool recalculate)
        {
            // An item asked for by its key alone is completed from the items the table supports.
            var item = tableInstance.SupportedProperty.FirstOrDefault(p => p.Key == propertyItem.Key) ?? propertyItem;
            var name = item.Name ?? item.Key;

            AnalysisProperty kept;
            if (!recalculate && name != null && tableInstance.Results.TryGetValue(name, out kept))
            {
                return kept;
            }

            var calculator = this.TableCalculatorFactory.GetProduct(tableInstance.ComponentDef.TypeId, item.Code);
            var analysisProperty = calculator.Calculate(tableInstance, new CalculatorOptions { PropertyItem = item });
            if (analysisProperty == null)
            {
                return null;
            }

            analysisProperty.Instance = tableInstance;
            analysisProperty.PropertyItem = item;
            if (analysisProperty.Name == null)
            {
                analysisProperty.Name = name;
            }
            analysisProperty.UpdateAndReturnProperty();
            return analysisProperty;
        }
    }
}
