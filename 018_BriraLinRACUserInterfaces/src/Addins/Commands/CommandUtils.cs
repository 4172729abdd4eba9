using System;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.Helpers;

namespace BriraLin.RAC.UserInterfaces.Addins.Commands
{
    public static class CommandUtils
    {
        /// <summary>
        /// Logs the exception and shows its message to the user.
        /// </summary>
        public static void ShowExceptionMessageBox(Exception exception)
        {
            FrameworkSetting.Logger.Error(exception.Message, exception);
            MessageBox.Show(exception.Message, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
