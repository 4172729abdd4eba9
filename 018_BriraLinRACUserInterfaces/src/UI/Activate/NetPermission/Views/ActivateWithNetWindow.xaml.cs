/*
 * Hosts the network-activation wizard: the window's DataContext holds an ActivateWithNetViewModel,
 * exposed through the ViewModel property, and closing the window cancels the activation flow
 * unless the wizard has already reached its success step.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels;
using BriraLin.RAC.UserInterfaces.UI.Activate.EntityForComponent;
using BriraLin.RAC.UserInterfaces.UI.Activate.Controls.MainWindows;
using BriraLin.RAC.UserInterfaces.UI.Activate.Helpers;
using System.ComponentModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Views
{
    /// <summary>
    /// 网络激活窗口
    /// </summary>
    public partial class ActivateWithNetWindow : BimWindowBase
    {
        #region 构造函数

        /// <summary>
        /// 激活流程窗口
        /// </summary>
        public ActivateWithNetWindow()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 使用网络版的窗口
        /// </summary>
        internal ActivateWithNetViewModel ViewModel
        {
            set
            {
                // The getter reads DataContext back with an as cast, so it returns null when
                // nothing or any other kind of object has been assigned.
                this.DataContext = value;
            }
            get
            {
                var value = this.DataContext as ActivateWithNetViewModel;

                return value;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 关闭窗口时，取消激活流程
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Once the current wizard step is the success view model, activation is complete, so
            // closing must not run the cancel command.
            if (this.ViewModel.CurrentWizardViewModel is ActivateSuccessViewModel)
            {
                return;
            }

            this.ViewModel.CancelCommand.Execute(null);
        }

        #endregion
    }




}
