using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;

namespace BriraLin.RAC.UserInterfaces.Utility
{
    /// <summary>
    /// Helpers of the rule screens.
    /// </summary>
    public static class RenzaoPluginUtilitys
    {
        /// <summary>
        /// Puts a property's code on the clipboard, to be pasted into a formula.
        /// </summary>
        public static void CopyToClipboard(PropertyData property)
        {
            if (property != null && !string.IsNullOrEmpty(property.PropertyCode))
                Clipboard.SetText(property.PropertyCode);
        }
    }
}
