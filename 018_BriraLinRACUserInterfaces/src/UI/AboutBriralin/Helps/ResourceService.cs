using System;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BriraLin.RAC.Modeling.Modules.Environment.Wpf.Helps
{
    /// <summary>
    /// Images the screens load from the add-in's own folder.
    /// </summary>
    public static class ResourceService
    {
        /// <summary>
        /// The image file of that name beside the assembly; null when there is none.
        /// </summary>
        public static ImageSource GetLocalImage(Assembly assembly, string fileName)
        {
            var path = Path.Combine(Path.GetDirectoryName(assembly.Location), fileName);
            if (!File.Exists(path))
                return null;
            return new BitmapImage(new Uri(path, UriKind.Absolute));
        }
    }
}
