using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BriraLin.RAC.Core.Constants
{
    /// <summary>
    /// Images the add-in embeds, by resource name.
    /// </summary>
    public static class Base
    {
        /// <summary>
        /// The embedded image whose manifest resource name ends with the given name; null when the
        /// add-in embeds none of that name.
        /// </summary>
        public static ImageSource GetIcon(string name)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(name));
            if (resource == null)
            {
                return null;
            }
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = assembly.GetManifestResourceStream(resource);
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }
}
