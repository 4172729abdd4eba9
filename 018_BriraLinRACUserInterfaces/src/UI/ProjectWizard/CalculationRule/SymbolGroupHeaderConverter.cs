/*
 * Turns a Symbol into the group header caption shown for it: "IfExpression" and
 * "AssignmentExpression" each map to their caption in Strings, and any other name yields an empty
 * string. The conversion runs one way only, and ConvertBack returns null.
 */
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Helpers;
using System;
using System.Windows.Data;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule
{
    public class SymbolGroupHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a non-null Symbol, because a null or any other type makes the cast
            // null and reading SymbolName then throws.
            string symbol = (value as Symbol).SymbolName;
            switch (symbol)
            {
                case "IfExpression":
                    return Strings.CR_Category_Caption_IfExpression;
                case "AssignmentExpression":
                    return Strings.CR_Category_Caption_AssignmentExpression;
                default:
                    return "";
            }
        }

        public object ConvertBack(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

}
