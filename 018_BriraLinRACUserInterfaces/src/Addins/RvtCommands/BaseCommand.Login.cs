using System.Windows;
using BriraLin.RAC.UserInterfaces.Helpers;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    public abstract partial class BaseCommand
    {
        /// <summary>
        /// A command that needs a signed-in user stops here when there is none: the user is told to
        /// sign in and the caller returns Cancelled.
        /// </summary>
        public static void BlockNotLogin()
        {
            MessageBox.Show("请先登录，再做此操作", LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
