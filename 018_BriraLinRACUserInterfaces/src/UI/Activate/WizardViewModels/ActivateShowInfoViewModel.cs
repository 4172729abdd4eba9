using System;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.Utils;
using BriraLin.RAC.UserInterfaces.UI.Activate.Cancel;
using BriraLin.RAC.Core;
using BriraLinInfo = BriraLin.RAC.Core.BriraLinInfo;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels
{
    internal class ActivateShowInfoViewModel : NotificationObject, ICancelActivate
    {
        #region   ViewData

        public string CopyRightBy
        {
            get
            {
                return BriraLinInfo.BriraLinInfos.Copyright.PartnerName;
            }
        }
        public event Action NextEvent;
        
        public void Cancel()
        {
        }

        public ImageSource ActivateUp { get { return UISetting.ActivateUp; } }
        public ImageSource ActivateDown { get { return UISetting.ActivateDown; } }

        /// <summary>
        /// Field names differ from the properties they back: _MainTitle backs ActivateTitle,
        /// _ProductVer backs WizardTitle, _ActiviteInfomation backs ActivatingInfo and
        /// _ActiviteCode backs RegisterCode.
        /// </summary>
        private String _MainTitle;
        private String _ProductVer;
        private String _ActiviteInfomation;
        private bool _ActivateEnable;
        private String _ActiviteCode;
        private String _QQGroupUri;

        public String ActivateTitle
        {
            get { return _MainTitle; }
            // Each setter raises PropertyChanged with its property name, even when the value is
            // unchanged.
            set { _MainTitle = value; RaisePropertyChanged("ActivateTitle"); }
        }

        public String WizardTitle
        {
            get { return _ProductVer; }
            set { _ProductVer = value; RaisePropertyChanged("WizardTitle"); }
        }

        public String ActivatingInfo
        {
            get { return _ActiviteInfomation; }
            set { _ActiviteInfomation = value; RaisePropertyChanged("ActivatingInfo"); }
        }

        public Boolean ActivateEnable
        {
            get { return _ActivateEnable; }
            set { _ActivateEnable = value; RaisePropertyChanged("ActivateEnable"); }
        }

        public String RegisterCode
        {
            get { return _ActiviteCode; }
            set { _ActiviteCode = value; RaisePropertyChanged("RegisterCode"); }
        }

        public String QQGroupUri
        {
            get { return _QQGroupUri; }
            set { _QQGroupUri = value; RaisePropertyChanged("QQGroupUri"); }
        }

        #endregion

        #region Wizard Operation
        public ICommand CopyCommand
        {
            get;
            private set;
        }

        private void CopyCommandOperation()
        {
            // Puts RegisterCode on the clipboard as text, then confirms with a modal message box.
            Clipboard.SetData(DataFormats.Text, this.RegisterCode);
            MessageBox.Show("已经复制到剪贴板中");
        }

        public ICommand ActivateCommand
        {
            get;
            private set;
        }

        private void ActivateCommandOperation()
        {
            // With no subscriber, the command does nothing.
            if (NextEvent != null)
            {
                NextEvent();
            }
        }

        #endregion

        #region Constructor

        public ActivateShowInfoViewModel()
        {
            // Setting the field skips change notification; the ActivateEnable setter below raises
            // it once the real value is known.
            this._ActivateEnable = true;
            this.WizardTitle = String.Format("欢迎使用 {0} 建筑模型插件", BriraLinInfo.BriraLinInfos.Copyright.ShortName);
            // The welcome title switches to the upgrade wording only when the client's activation
            // text contains the activated-status marker. A null or empty text keeps the default
            // wording.
            if (!string.IsNullOrEmpty(ActivateClient.ClientActivate.ActivatingInfo) && ActivateClient.ClientActivate.ActivatingInfo.Contains("状态：[已激活]"))
            {
                this.WizardTitle = String.Format("欢迎升级使用 {0} 建筑模型插件", BriraLinInfo.BriraLinInfos.Copyright.ShortName);
            }
            this.ActivateTitle = String.Format("{0} 激活登记向导", BriraLinInfo.BriraLinInfos.Copyright.ProductName);
            this.ActivatingInfo = ActivateClient.ClientActivate.ActivatingInfo;
            // A text containing the free-status marker disables the activate action. Any other
            // text, including null or empty, enables it.
            if (!string.IsNullOrEmpty(this.ActivatingInfo) && this.ActivatingInfo.Contains("状态：[免费]"))
            {
                this.ActivateEnable = false;
            }
            else
            {
                this.ActivateEnable = true;
            }
            this.QQGroupUri = "tornetocad04";
            // RegisterCode holds the client serial number, which CopyCommand copies.
            this.RegisterCode = ActivateClient.ClientActivate.GetSerialNumber();
            this.CopyCommand = new DelegateCommand(CopyCommandOperation);
            this.ActivateCommand = new DelegateCommand(ActivateCommandOperation);
        }

        #endregion
    }
}
