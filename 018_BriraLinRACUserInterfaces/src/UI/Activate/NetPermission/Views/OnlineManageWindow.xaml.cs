/*
 * Code-behind for the online management window, whose ViewModel property keeps an
 * OnlineManageViewModel in DataContext for the XAML bindings.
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
    /// 用户在线激活窗口
    /// </summary>
    public partial class OnlineManageWindow : BimWindowBase
    {
        /// <summary>
        /// 在线管理窗口
        /// </summary>
        public OnlineManageWindow()
        {
            this.InitializeComponent();
        }

        internal OnlineManageViewModel ViewModel
        {
            get
            {
                // This is a direct cast: a null DataContext gives null, but any other object type
                // throws InvalidCastException, unlike the as casts in the sibling windows.
                return (OnlineManageViewModel)this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }









}
