/*
 * Asks the user to confirm leaving the activation wizard. It is meant for a window Closing
 * handler, where choosing Cancel keeps the window open by setting e.Cancel.
 */
using System.ComponentModel;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Common.Utils
{
    public class ActivateTipUtils
    {
        public static void CloseWindowByUser(CancelEventArgs e)
        {
            var state = MessageBox.Show("您确认退出当前的开通向导吗？退出后将无法继续开通软件。", "何时开通软件？", MessageBoxButton.OKCancel, MessageBoxImage.Question);
            // Only Cancel blocks closing; OK lets the close go ahead.
            if (state == MessageBoxResult.Cancel)
            {
                e.Cancel = true;
            }
        }
    }
}
