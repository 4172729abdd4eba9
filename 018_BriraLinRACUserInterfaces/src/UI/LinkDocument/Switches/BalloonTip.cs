using System.Windows;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// A short note to the user.
    /// </summary>
    public static class BalloonTip
    {
        /// <summary>
        /// Shows the text; kind "2" is a warning, others information. The size is the note's
        /// width and height, which a message box sets itself.
        /// </summary>
        public static void Show(string kind, string text, int width, int height)
        {
            MessageBox.Show(text, "BriraLin", MessageBoxButton.OK, kind == "2" ? MessageBoxImage.Warning : MessageBoxImage.Information);
        }
    }
}
