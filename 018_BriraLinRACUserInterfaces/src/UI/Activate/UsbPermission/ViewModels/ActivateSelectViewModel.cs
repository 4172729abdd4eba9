/*
 * Backs the USB key settings dialog, where the user picks a local key or a network key with an
 * address and TCP port. Confirm turns the choice into an ActivateMode. It saves that mode with the
 * address and port as a license configuration through the shared activation service. It then sets
 * DialogResult to true, and the owning window reacts by closing. The constructor sets defaults and
 * runs RestoreSetting before any view binds to the instance.
 */
using System;
using System.Windows;
using Common.Business;
using Microsoft.Practices.Prism.Commands;
using Common.Exceptions;
using Common.FrameworkExtension.ExceptionExtensions;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using BriraLin.RAC.UserInterfaces.UI.Activate.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Configs;
using Button = System.Windows.Controls.Button;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.ViewModels
{
    internal class ActivateSelectViewModel : NotificationObject
    {
        private System.Windows.Input.ICommand _confirmCommand;
        private bool? _dialogResult;
        private bool _isUsbNetChecked;
        private bool _isUsbNetEnable;
        private bool _isUsbLocalChecked;
        private string _ip;
        private int _tcpPort;
        private ActivateMode _activateMode;

        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                _dialogResult = value;
                this.RaisePropertyChanged("DialogResult");
            }
        }
        /// <summary>
        /// The setter raises no change notification. Values set by the constructor and
        /// RestoreSetting are in place before the window assigns this instance as its DataContext,
        /// so the view picks them up when it binds.
        /// </summary>
        public bool IsUsbLocalChecked
        {
            get
            {
                return _isUsbLocalChecked;
            }
            set
            {
                _isUsbLocalChecked = value;
            }
        }
        public bool IsUsbNetChecked
        {
            get
            {
                return _isUsbNetChecked;
            }
            set
            {
                _isUsbNetChecked = value;
            }
        }
        public bool IsUsbNetEnable
        {
            get
            {
                return _isUsbNetEnable;
            }
            set
            {
                _isUsbNetEnable = value;
                this.RaisePropertyChanged("IsUsbNetEnable");
            }
        }

        /// <summary>
        /// Only Confirm assigns this, just before saving.
        /// </summary>
        public ActivateMode ActivateMode
        {
            get
            {
                return _activateMode;
            }
            private set
            {
                _activateMode = value;
            }
        }

        /// <summary>
        /// 确认命令
        /// </summary>
        public System.Windows.Input.ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand;
            }
            private set
            {
                _confirmCommand = value;
            }
        }

        /// <summary>
        /// Reads the saved mode from the license configuration. For any mode other than UsbNet the
        /// local option is checked. For UsbNet nothing changes here, so whatever the constructor
        /// set stays.
        /// </summary>
        public void RestoreSetting()
        {
            var activateMode = Activate.Activate.Instance.ActivateService.GetLicenseConfig().ActivateMode;
            if (activateMode != ActivateMode.UsbNet)
            {
                IsUsbLocalChecked = true;
            }
        }

        public string Ip
        {
            get { return _ip; }
            set { _ip = value;this.RaisePropertyChanged("Ip"); }
        }

        public int TcpPort
        {
            get { return _tcpPort; }
            set { _tcpPort = value;this.RaisePropertyChanged("TcpPort"); }
        }

        public ActivateSelectViewModel()
        {
            IsUsbLocalChecked = true;
            IsUsbNetEnable = true;
            IsUsbNetChecked = false;
            ConfirmCommand = new DelegateCommand(delegate()
            {
                // Only IsUsbLocalChecked is consulted. For example, a checked local option gives
                // UsbLocal, and an unchecked one gives UsbNet even if the network option is also
                // unchecked.
                this.ActivateMode = IsUsbLocalChecked ? ActivateMode.UsbLocal : ActivateMode.UsbNet;
                                                                                                                //保存到本地配置中
                try
                {
                    // Ip and TcpPort go in as currently bound. Unless the view has set them, they
                    // are null and 0.
                    UsbLicenseConfig config = new UsbLicenseConfig(Ip, TcpPort);
                    config.ActivateMode = ActivateMode;
                    // Saving comes before the result, so a failed save throws past the
                    // DialogResult assignment and the dialog stays open.
                    Activate.Activate.Instance.ActivateService.SaveLicenseConfig(config);
                    //关闭界面
                    this.DialogResult = true;
                }
                catch (Exception ex)
                {
                    // The exception service decides whether the error is shown in a message box.
                    // DialogResult is left as it was.
                    var result = AutodeskExceptionService.Instance.Handle(ex);
                    if (result.Operate == MessageboxOperate.ShowDialog)
                    {
                        MessageBox.Show(result.ShowContent, BriraLin.RAC.Core.BriraLinInfo.BriraLinInfos.Copyright.ProductName);
                    }
                }
            });

            RestoreSetting();
        }
    }
}
