using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    /// <summary>
    /// The other half of UnitDisplayConverter: the map from a quantity's kind (the key the callers
    /// pass, e.g. 长度) to the unit symbol it is shown in, and the constructor the display objects
    /// and view models use.
    /// </summary>
    public partial class UnitDisplayConverter
    {
        /// <summary>
        /// Quantity kind → unit symbol of this project.
        /// </summary>
        private readonly IDictionary<string, string> strBaseUnit = new Dictionary<string, string>();

        /// <summary>
        /// This product keeps and shows its quantities in metric units (the rule sets it calculates
        /// by measure in m, ㎡, m³ and kg).
        /// </summary>
        public UnitDisplayConverter()
        {
            strBaseUnit["长度"] = "m";
            strBaseUnit["距离"] = "m";
            strBaseUnit["面积"] = "㎡";
            strBaseUnit["㎡"] = "㎡";
            strBaseUnit["体积"] = "m³";
            strBaseUnit["重量"] = "kg";
        }
    }
}
