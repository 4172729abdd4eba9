/*
 * Code-behind for the window shown when time is about to run out; the constructor only loads its
 * XAML, and the class holds no logic or state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels;
using BriraLin.RAC.UserInterfaces.UI.Activate.EntityForComponent;
using BriraLin.RAC.UserInterfaces.UI.Activate.Helpers;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Views
{
    /// <summary>
    /// 即将超时时显示的窗口
    /// </summary>
    public partial class TimeOutWindow : BimWindowBase
    {
        public TimeOutWindow()
        {
            InitializeComponent();
        }
    }

}
