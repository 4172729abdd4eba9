/*
 * Backs the dialog shown when the USB key license check fails. From it the user can retry the
 * check, exit, or open the key settings dialog. Each outcome is reported through DialogResult,
 * which the owning window watches in order to close itself. Retry sets it to true only when the
 * activation service reports that no activation is needed, and exit sets it to false. After the
 * settings dialog closes, its notice is copied into Info so the view can show it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.Common;
using Common.Business;
using Microsoft.Practices.Prism.Commands;
using Common.Exceptions;
using Common.FrameworkExtension.ExceptionExtensions;
using Microsoft.Win32;
using BriraLin.RAC.UserInterfaces.UI.Activate.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Configs;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Views;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.ViewModels
{
    internal class ActivateDogInvalidViewModel : NotificationObject
    {
        public ImageSource ActivateUp => UISetting.ActivateUp;

        public ImageSource ActivateDown => UISetting.ActivateDown;

        public string CopyRightBy => BriraLin.RAC.Core.BriraLinInfo.BriraLinInfos.Copyright.PartnerName;

        private bool? _dialogResult;

        /// <summary>
        /// Change notification is raised only for non-null values, so only a real true or false
        /// result reaches the window's handler and closes it. Setting it back to null stays silent.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                if(_dialogResult != null)
                    this.RaisePropertyChanged("DialogResult");
            }
        }
        /// <summary>
        /// 锁异常信息
        /// </summary>
        string _info;
        /// <summary>
        /// The setter always notifies, so assigning null after an unsaved settings dialog clears
        /// any notice shown before.
        /// </summary>
        public string Info
        {
            get { return _info; }
            set { _info = value;
            RaisePropertyChanged("Info");
            }
        }



        public ICommand RetryCommand
        {
            get;
            private set;
        }

        private void _retryCommandExecute()
        {
            try
            {
                var activate = Activate.Activate.Instance.ActivateService;
                // Cached user info is reused when present. Otherwise it is loaded from the local
                // cache file and kept on the shared instance for later checks.
                Activate.Activate.Instance.UserInfo = Activate.Activate.Instance.UserInfo ?? activate.GetUserInfoFromLocalCacheFile(); //当前注册信息
                var activateInfo = activate.GetActiveInfo();
                Activate.Activate.putout_log("开始验证USB授权", 1);
                // A false result means the current user info and activation info pass, so the
                // dialog closes with true. Otherwise last_err is logged and the dialog stays open
                // for another try.
                if (activate.CheckWhetherNeedActivate(Activate.Activate.Instance.UserInfo, activateInfo) == false)
                {
                    Activate.Activate.putout_log("USB授权通过，授权手段：" + activateInfo.ActivateMode.ToString(), 3);
                    this.DialogResult = true;
                }
                else
                {
                    Activate.Activate.putout_log(Activate.Activate.last_err, 4);
                }
               
            }
            catch (Exception e)
            {
                // Any failure leaves DialogResult unchanged, so the dialog stays open. The
                // exception service decides whether a message box titled with the product name is
                // shown.
                Activate.Activate.putout_log("USB授权过程出现错误：" + e.Message, 3);
                var result = AutodeskExceptionService.Instance.Handle(e);
                if (result.Operate == MessageboxOperate.ShowDialog)
                {
                    MessageBox.Show(result.ShowContent, BriraLin.RAC.Core.BriraLinInfo.BriraLinInfos.Copyright.ProductName);
                }
            }
        }

        public ICommand ExitAppCommand
        {
            get;
            private set;
        }

        private void _exitAppCommandExecute()
        {
            this.DialogResult = false;
        }

        public ICommand DogSettingCommand
        {
            get;
            private set;
        }
        public Window Owner { get; set; }
        private void _configSelectCommandExecute()
        {
            // The settings dialog is shown modally, so Info is updated only after it has closed.
            // NotifyInfo is null unless settings were saved there.
            var c = new ActivateSelectWindow();
            c.Owner = Owner;
            c.ShowDialog();
            this.Info = c.NotifyInfo;
        }
        public string QQGroupUri { get; set; }

        public ActivateDogInvalidViewModel()
        {
            RetryCommand = new DelegateCommand(_retryCommandExecute);
            ExitAppCommand = new DelegateCommand(_exitAppCommandExecute);
            DogSettingCommand = new DelegateCommand(_configSelectCommandExecute);

        }
    }
}
