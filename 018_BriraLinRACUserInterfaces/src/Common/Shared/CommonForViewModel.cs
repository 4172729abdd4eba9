using System.Windows;

namespace BriraLin.RAC.Common
{
    /// <summary>
    /// Notices a view model shows to the user.
    /// </summary>
    public static class CommonForViewModel
    {
        public static void ShowInfoMsg(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void ShowErrorMsg(string message)
        {
            MessageBox.Show(message, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
