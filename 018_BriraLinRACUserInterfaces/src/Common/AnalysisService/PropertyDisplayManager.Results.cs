using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.Common.AnalysisService
{
    /// <summary>
    /// The rest of PropertyDisplayManager: a part of a property shown by its result.
    /// </summary>
    public partial class PropertyDisplayManager
    {
        /// <summary>
        /// The part's text: its name and its result's expression evaluated (by the property's default
        /// expression, no deduction rule being given).
        /// </summary>
        private ExpressionItemDetail GetResult(PropertyItem item, InterResult result)
        {
            var text = AnalysisExpression(result, null);
            return new ExpressionItemDetail { ExpressionItemText = item == null || string.IsNullOrEmpty(item.Name) ? text : item.Name + ":" + text };
        }
    }
}
