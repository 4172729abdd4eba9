using System;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models
{
    /// <summary>
    /// Asks whether a new finish definition is to be added to the decoration window's list; the
    /// handle is the host's main window the question is shown over.
    /// </summary>
    public class ZhuangShiCreator
    {
        public bool? ShowForm(out IntPtr ownerHandle)
        {
            ownerHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            MessageBoxResult result = MessageBox.Show("新建一个装饰定义？", "装饰", MessageBoxButton.OKCancel, MessageBoxImage.Question);
            return result == MessageBoxResult.OK;
        }
    }
}
