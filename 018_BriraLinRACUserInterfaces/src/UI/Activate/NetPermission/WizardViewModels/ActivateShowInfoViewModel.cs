/*
 * Backs a wizard page that shows activation details: titles, an activation message, a register
 * code, a group address, an enable flag for the activate button and two button images. Each text
 * or flag is stored in an object field, cast back in its getter and announced through
 * RaisePropertyChanged in its setter so bound controls refresh. CopyCommand puts the register code
 * on the clipboard. ActivateCommand shows an OK/Cancel confirmation. On OK it raises NextEvent so
 * the wizard can move on, and on Cancel it calls Cancel, which has an empty body.
 */
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels
{
    internal class ActivateShowInfoViewModel : NotificationObject, IWizardViewModel
    {
        /// <summary>
        /// Backs NextEvent; handlers added through the event accessors are combined into this one
        /// delegate, which ShowInfo invokes in subscription order.
        /// </summary>
        private Action _nextEvent;
        /// <summary>
        /// Fields are typed object but each setter stores only a string (or bool for
        /// _activateEnable), so the getter casts cannot fail; an unset string field casts to null.
        /// </summary>
        private object _activateTitle;//激活标题
        private object _wizardTitle;//向导标题
        private object _activatingInfo;//激活信息
        private bool _activateEnable;//“激活许可”按钮是否可用
        private object _registerCode;//注册码
        private object _qqGroupUri;//QQ群地址

        private ICommand _copyCommand;
        private ICommand _activateCommand;

        public string CopyRightBy
        {
            get { return RACUserInterfacesResource.ADDRACACTIVATECOPYRIGHT; }
        }

        public event Action NextEvent
        {
            add { _nextEvent += value; }
            remove { _nextEvent -= value; }
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// ToBitmapImage runs on every read, so each binding refresh converts the resource again
        /// instead of reusing one image.
        /// </summary>
        public ImageSource ActivateUp
        {
            get { return RACUserInterfacesResource.ACTIVATEID_UP.ToBitmapImage(); }
        }

        public ImageSource ActivateDown
        {
            get { return RACUserInterfacesResource.ACTIVATEID_DOWN.ToBitmapImage(); }
        }

        /// <summary>
        /// 激活标题
        /// </summary>
        public string ActivateTitle
        {
            get
            {
                return (string)this._activateTitle;
            }
            set
            {
                _activateTitle = value;
                RaisePropertyChanged(() => ActivateTitle);
            }
        }

        /// <summary>
        /// 向导标题
        /// </summary>
        public string WizardTitle
        {
            get
            {
                return (string)this._wizardTitle;
            }
            set
            {
                _wizardTitle = value;
                RaisePropertyChanged(() => WizardTitle);
            }
        }

        /// <summary>
        /// 激活信息
        /// </summary>
        public string ActivatingInfo
        {
            get
            {
                return (string)this._activatingInfo;
            }
            set
            {
                _activatingInfo = value;
                RaisePropertyChanged(() => ActivatingInfo);
            }
        }

        /// <summary>
        /// “激活许可”按钮是否可用
        /// </summary>
        public bool ActivateEnable
        {
            get
            {
                // The field is a bool defaulting to false, so this reports false until a caller
                // sets it.
                return (bool)this._activateEnable;
            }
            set
            {
                _activateEnable = value;
                RaisePropertyChanged(() => ActivateEnable);
            }
        }

        /// <summary>
        /// 注册码
        /// </summary>
        public string RegisterCode 
        {
            get
            {
                return (string)this._registerCode;
            }
            set
            {
                _registerCode = value;
                RaisePropertyChanged(() => RegisterCode);
            }
        }

        /// <summary>
        /// 官方QQ4群
        /// </summary>
        public string QQGroupUri 
        {
            get
            {
                return (string)this._qqGroupUri;
            }
            set
            {
                _qqGroupUri = value;
                RaisePropertyChanged(() => QQGroupUri);
            }
        }

        /// <summary>
        /// 注册码复制至剪切板命令
        /// </summary>
        public ICommand CopyCommand
        {
            get { return _copyCommand; }
            private set { _copyCommand = value; }
        }

        /// <summary>
        /// 激活许可命令
        /// </summary>
        public ICommand ActivateCommand
        {
            get { return _activateCommand; }
            private set { _activateCommand = value; }
        }



        #region Constructors

        public ActivateShowInfoViewModel()
        {
            // The bool? parameter is ignored; executing always copies the current RegisterCode.
            CopyCommand = new DelegateCommand<bool?>(
                _ => Copy());

            ActivateCommand = new DelegateCommand<object>(
                _ => ShowInfo());
        }

        #endregion

        #region Methods

        /// <summary>
        /// 复制注册码至剪切板
        /// </summary>
        void Copy()
        {
            // Nothing is copied before RegisterCode has been set, or while another process holds
            // the clipboard.
            if (RegisterCode == null)
            {
                return;
            }
            try
            {
                // A successful call replaces whatever text the clipboard held before.
                Clipboard.SetText(RegisterCode);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }
        }

        void ShowInfo()
        {
            // The modal box blocks until the user answers; closing it without pressing OK yields
            // Cancel, which takes the else branch. The text warns that a code activates at most 10
            // computers per day.
            MessageBoxResult result = MessageBox.Show("注册请注意：注册码每天最多只能激活10台计算机，请谨慎激活。如果有不明事项请找销售人员咨询处理。", "注册提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
               // With no subscribers the delegate is null, so this check keeps OK from throwing.
               if (_nextEvent != null)
               {
                   _nextEvent();
               }
            }
            else
            {
                // Cancel has no body, so declining leaves the page exactly as it was.
                Cancel();
            }
        }
        #endregion

    }
}
