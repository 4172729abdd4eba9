using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Resources
{
    /// <summary>
    /// Images of the add-in's assembly by their component path.
    /// </summary>
    public static class ResourceHelper
    {
        public static ImageSource GetBitmapResource(string path)
        {
            return new BitmapImage(new Uri(path, UriKind.Relative));
        }
    }

    /// <summary>
    /// The component paths of the add-in's shared images: a tree root collapsed and expanded.
    /// </summary>
    public static class StaticResources
    {
        public const string RootCollapsed = UISetting.CollapsedImageString;

        public const string RootExpanded = UISetting.ExpandedImageString;
    }
}
