using System;
using System.Globalization;
using System.Windows.Data;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Converters
{
    /// <summary>
    /// The header of a group row of the time manager's instance grid: the group's name and how many rows it holds.
    /// </summary>
    public class GroupHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var group = value as CollectionViewGroup;
            if (group == null) return value;
            return string.Format("{0} ({1})", group.Name, group.ItemCount);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
