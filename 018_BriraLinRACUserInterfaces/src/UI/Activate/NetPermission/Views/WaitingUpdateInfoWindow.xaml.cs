/*
 * Runs the update check during online activation. Init builds a WaitingUpdateInfoViewModel from
 * the help text and the local version, installs it as DataContext and starts its refresh command
 * at once. Closing this window shuts everything down: OnClosing marks the close on the shared
 * ModelManager instance, then closes the calculator and the application.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels;
using BriraLin.RAC.UserInterfaces.UI.Activate.EntityForComponent;
using BriraLin.RAC.UserInterfaces.UI.Activate.Helpers;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces.UI.Activate.Manager;
using System.ComponentModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Views
{
    /// <summary>
    /// 检查更新信息的窗口
    /// 由于是在线激活，在激活流程中还需要检查更新信息，如果最后一条更新信息时间为两个月以前，那么弹出此窗口。
    /// </summary>
    public partial class WaitingUpdateInfoWindow : BimWindowBase
    {
        #region

        public WaitingUpdateInfoWindow()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// 检查更新的视图模型
        /// </summary>
        internal WaitingUpdateInfoViewModel ViewModel
        {
            get
            {
                return this.DataContext as WaitingUpdateInfoViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
        
        /// <summary>
        /// 在线激活进行检测更新
        /// </summary>
        public void Init(string helperContent, ClientLocalVersion localVersion)
        {
            // Init must be called after construction, because ViewModel stays null until then;
            // each call replaces the previous view model and starts a fresh refresh.
            this.ViewModel = new WaitingUpdateInfoViewModel(
                helperContent, localVersion);
            this.ViewModel.RefreshCommand.Execute(null);
        }
        
        /// <summary>
        /// 窗口关闭时，同时关闭工具
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The flag is set first, so it already reads true while the two close calls run, and
            // the base handling comes last.
            ModelManager.Instance.IsSystemClose = true;
            FrameManager.CloseCalculator();
            FrameManager.CloseApplication();

            base.OnClosing(e);
        }






    }

}
