using System.Data;
using System.Globalization;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.Index
{
    /// <summary>
    /// Works out a basic conversion formula: its arithmetic, as text.
    /// </summary>
    public static class ExpressionHelper
    {
        /// <summary>
        /// The formula's value; a formula naming what is no number throws, which the caller shows.
        /// </summary>
        public static string Translate(IRevitModelManager manager, string formula)
        {
            if (string.IsNullOrWhiteSpace(formula))
                return string.Empty;
            using (var table = new DataTable { Locale = CultureInfo.InvariantCulture })
                return System.Convert.ToString(table.Compute(formula, null), CultureInfo.InvariantCulture);
        }
    }
}
