using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// Another product's calculation panel; this product has no available quantity rows of work packages.
    /// </summary>
    public static class CalculationPanelViewModel
    {
        public static QuantityTable AvailableQuantityTable { get; } = new QuantityTable();

        public class QuantityTable
        {
            public IList<object> Results { get; } = new List<object>();
        }
    }
}
