/*
 * Code-behind for the window shown when the version has expired; the constructor only loads the
 * XAML layout, so its content comes from the markup and from BimWindowBase.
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
    /// 算量版本过期时弹出的窗口
    /// </summary>
    public partial class VersionExpiredWindow : BimWindowBase
    {
        public VersionExpiredWindow()
        {
            InitializeComponent();
        }
    }

}
