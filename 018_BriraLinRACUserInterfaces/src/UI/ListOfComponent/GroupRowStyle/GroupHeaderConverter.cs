/*
 * Builds the caption for a grouped row from the group's property name and the grid's current
 * selection. Groups are counted by their Level against the selection's top and bottom row indexes.
 * A count of two or more is added in brackets.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.GroupRowStyle
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    using C1.WPF.FlexGrid;

    public class GroupHeaderConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            // The cast runs before the grid check, so a value that is not a PropertyGroupHeader
            // throws instead of giving an empty string.
            var header = ((PropertyGroupHeader)value).PropertyName;
            var grid = parameter as C1FlexGrid;
            if ( grid == null ) return string.Empty;

            var lastSelected = grid.Selection.BottomRow;
            var firstSelected = grid.Selection.TopRow;

            // For a selection of rows 2 to 4, this gives 2.
            int selectedCount = lastSelected - firstSelected;
            var grouped = grid.Rows.Where( item => item.GetType().Equals( typeof( GroupRow ) ) );
            var number = grouped.TakeWhile( groupedItem => ((GroupRow)groupedItem).Level >= firstSelected ).Count( group => ((GroupRow)group).Level.Equals(selectedCount) );
            // For example, number 3 gives "(3)", while 0 or 1 give no suffix.
            var choosedGroup = number < 2 ? string.Empty : string.Format( "({0})", number );
            return string.Format( "выбранная группа {0} {1}", header, choosedGroup );
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            // The value is passed back unchanged.
            return value;
        }
    }
    
}
