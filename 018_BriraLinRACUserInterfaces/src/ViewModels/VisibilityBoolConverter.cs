using System.Windows;

namespace BriraLin.RAC.UserInterfaces.ViewModels
{
    /// <summary>
    /// The visibilities a bool is shown as (boxed once, as converters hand them back).
    /// </summary>
    public static class VisibilityBoolConverter
    {
        public static readonly object Visible = Visibility.Visible;

        public static readonly object Hidden = Visibility.Hidden;
    }
}
