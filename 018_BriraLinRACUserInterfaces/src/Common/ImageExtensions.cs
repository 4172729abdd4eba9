using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Turns a resource path such as "/BriraLin.RAC.UserInterfaces;component/Resources/logo2.png"
    /// into an image for window icons and buttons.
    /// </summary>
    public static class ImageExtensions
    {
        static ImageExtensions()
        {
            // Reading the scheme registers "pack://" with Uri, which a host without a WPF
            // Application (Revit) has not done yet.
            string scheme = System.IO.Packaging.PackUriHelper.UriSchemePack;
        }

        /// <summary>
        /// A path that starts with "/" is taken from the application's pack; any other string is
        /// used as a URI as it stands. The image is loaded at once and frozen.
        /// </summary>
        public static ImageSource CreateBitmapIcon(this string uriString)
        {
            Uri uri = uriString.StartsWith("/")
                ? new Uri("pack://application:,,," + uriString, UriKind.Absolute)
                : new Uri(uriString, UriKind.RelativeOrAbsolute);
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = uri;
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            if (image.CanFreeze)
            {
                image.Freeze();
            }
            return image;
        }
    }
}
