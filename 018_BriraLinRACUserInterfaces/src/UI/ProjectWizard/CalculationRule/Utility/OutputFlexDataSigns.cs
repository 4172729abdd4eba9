using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility
{
    /// <summary>
    /// The group signs and output names the output screen offers. They come from another
    /// product's output tables, which this product does not have: none.
    /// </summary>
    public static class OutputFlexDataSigns
    {
        public static IList<string> ProjOutputDeed
        {
            get { return new List<string>(); }
        }

        public static IDictionary<string, string> ProjOutputDic
        {
            get { return new Dictionary<string, string>(); }
        }
    }
}
