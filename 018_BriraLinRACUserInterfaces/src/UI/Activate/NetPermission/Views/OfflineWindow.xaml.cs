/*
 * Code-behind for the offline activation window; its only logic is the ViewModel property, which
 * stores an OfflineViewModel as the window's DataContext so the XAML bindings resolve against it.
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
    /// 用户离线激活，需要使用文件导出和导入授权信息
    /// </summary>
    public partial class OfflineWindow : BimWindowBase 
    {
        public OfflineWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 离线激活的视图模型
        /// </summary>
        internal OfflineViewModel ViewModel
        {
            get
            {
                // The as cast yields null instead of throwing when the DataContext is unset or
                // holds another type.
                return this.DataContext as OfflineViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }

}
