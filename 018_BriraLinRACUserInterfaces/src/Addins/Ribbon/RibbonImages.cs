using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon
{
    /// <summary>
    /// The images of a ribbon button from its config: Icon (16x16), LagerIcon (32x32) and
    /// ToolTipImage, each a resource path of the add-in ("/BriraLin.RAC.UserInterfaces;component/...")
    /// or a URI.
    /// </summary>
    internal static class RibbonImages
    {
        internal static void Set(ButtonData data, ButtonBase button)
        {
            if (!string.IsNullOrEmpty(button.Icon))
            {
                data.Image = button.Icon.CreateBitmapIcon();
            }
            if (!string.IsNullOrEmpty(button.LagerIcon))
            {
                data.LargeImage = button.LagerIcon.CreateBitmapIcon();
            }
            if (!string.IsNullOrEmpty(button.ToolTipImage))
            {
                data.ToolTipImage = button.ToolTipImage.CreateBitmapIcon();
            }
        }
    }
}
