/*
 * Opens the window named by a ribbon value as a modal dialog; the licence information window is
 * the only value handled, and any other value does nothing.
 */
using BriraLin.RAC.UserInterfaces.UI.Activate.Views;

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon
{
    /// <summary>
    /// Opens the window the ribbon switches to.
    /// </summary>
    public static class EnumWindowsSwitch
    {
        public static void SwitchWindows(EnumWindows window)
        {
            switch (window)
            {
                case EnumWindows.MainWindowRightsShow:
                    new ShowCurrentActivateInfoWindow().ShowDialog();
                    break;
            }
        }
    }
}
