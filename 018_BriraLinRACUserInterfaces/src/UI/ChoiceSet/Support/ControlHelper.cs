using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BriraLin.RAC.UserInterfaces.Utils
{
    public static class ControlHelper
    {
        /// <summary>
        /// The image at the pack URI; null when there is none there (the panes show no icon then).
        /// </summary>
        public static ImageSource GetImage(string uri)
        {
            try
            {
                return new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
