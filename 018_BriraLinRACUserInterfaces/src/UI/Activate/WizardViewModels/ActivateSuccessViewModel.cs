using BriraLin.Framework;
using BriraLin.RAC.Core;
using BriraLinInfo = BriraLin.RAC.Core.BriraLinInfo;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.Cancel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels
{
    internal class ActivateSuccessViewModel : NotificationObject, ICancelActivate
    {
        #region Ctor

        public ActivateSuccessViewModel()
        {
            // Both commands take no parameter and are always executable.
            NextCommand = new DelegateCommand(OnNextEvent);
            JoinQQGroupCommand = new DelegateCommand(JoinQQGroup);
        }

        #endregion

        #region Command

        public ICommand NextCommand { get; private set; }

        #endregion

        #region Property

        #region ActivateSuccess

        /// <summary>
        /// Read from UISetting on each get and never cached; no change notification is raised for
        /// these image properties.
        /// </summary>
        public ImageSource ActivateSuccess
        {
            get { return UISetting.ActivateSuccess; }
        }

        public ImageSource ActivateDown
        {
            get { return UISetting.ActivateDown; }
        }

        #endregion

        #region ActivateTitle

        private string _ActivateTitle;

        /// <summary>
        /// Each setter raises PropertyChanged with a literal name, which must match the property
        /// name exactly or bound controls will not refresh.
        /// </summary>
        public string ActivateTitle
        {
            get { return this._ActivateTitle; }
            set
            {
                this._ActivateTitle = value;
                this.RaisePropertyChanged("ActivateTitle");
            }
        }

        #endregion

        #region ActivateType

        private string _ActivateType;

        public string ActivateType
        {
            get { return this._ActivateType; }
            set
            {
                this._ActivateType = value;
                this.RaisePropertyChanged("ActivateType");
            }
        }

        #endregion

        #region CompanyName

        private string _CompanyName;

        public string CompanyName
        {
            get { return this._CompanyName; }
            set
            {
                this._CompanyName = value;
                this.RaisePropertyChanged("CompanyName");
            }
        }

        #endregion

        #region Name

        private string _Name;

        public string Name
        {
            get { return this._Name; }
            set
            {
                this._Name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        #endregion

        #region ExpiredTime

        private string _ExpiredTime;

        public string ExpiredTime
        {
            get { return this._ExpiredTime; }
            set
            {
                this._ExpiredTime = value;
                this.RaisePropertyChanged("ExpiredTime");
            }
        }

        #endregion

        #region ContractEmail

        private string _ContractEmail;

        public string ContractEmail
        {
            get { return this._ContractEmail; }
            set
            {
                this._ContractEmail = value;
                this.RaisePropertyChanged("ContractEmail");
            }
        }

        #endregion

        #region QQGroupUri

        private string _QQGroupUri;

        public string QQGroupUri
        {
            get { return this._QQGroupUri; }
            set
            {
                this._QQGroupUri = value;
                this.RaisePropertyChanged("QQGroupUri");
            }
        }

        #endregion

        #region Command

        public ICommand JoinQQGroupCommand { get; private set; }

        #endregion

        #region MailContractEmail

        private string _MailContractEmail;

        public string MailContractEmail
        {
            get { return this._MailContractEmail; }
            set
            {
                this._MailContractEmail = value;
                this.RaisePropertyChanged("MailContractEmail");
            }
        }

        #endregion

        #region CopyRightBy

        public string CopyRightBy
        {
            get { return BriraLinInfo.BriraLinInfos.Copyright.PartnerName; }
        }

        #endregion

        #region Event

        /// <summary>
        /// Stays null until the wizard host subscribes; both commands raise it as their last step.
        /// </summary>
        public event Action NextEvent;

        #endregion

        #endregion
        #region Events

        #region IActivateWizard

        public void Cancel()
        {

        }

        private void OnNextEvent()
        {
            // The null check lets the commands run with no subscriber without throwing.
            if (NextEvent != null) NextEvent();
        }
        #endregion

        #region JoinQQGroup

        private void JoinQQGroup()
        {
            try
            {
                // Hands the URI to the shell to open with its registered handler; if SetLicense
                // has not run, QQGroupUri is null, Process.Start throws and the catch logs the
                // error.
                Process.Start(new ProcessStartInfo(QQGroupUri));
            }
            catch (Exception ex)
            {
                FrameworkSetting.Logger.Error("加入QQ群防护罩异常。", ex);
            }
            finally
            {
                // Runs in finally so the wizard moves on even when the link cannot be opened.
                OnNextEvent();
            }
        }

        #endregion

        #endregion

        #region Methods

        #region SetLicense

        /// <summary>
        /// Queries LicenseInfo on every call: a forever license shows a fixed label whatever time
        /// holds, and any other license returns time unchanged.
        /// </summary>
        private string GetExpireTime(string time)
        {
            if (LicenseInfo.GetLicenseInfo().LicenseType.IsForever)
            {
                return "永久";
            }
            return time;
        }

        /// <summary>
        /// Must run before the page is shown, since nothing else fills these properties.
        /// </summary>
        public void SetLicense(string newLicenceType, string licenseTo, string userName, string expirys)
        {
            this.ActivateType = newLicenceType;
            this.CompanyName = licenseTo;
            this.Name = userName;
            this.ExpiredTime = GetExpireTime(expirys);
            ContractEmail = BriraLinInfo.BriraLinInfos.Copyright.Email;
            MailContractEmail = "mailto:" + ContractEmail;
            // The same fixed URI is assigned on every call, whatever license is passed in.
            QQGroupUri = "tencent://message/?Menu=yes&uin=000000000&Service=58&SigT=YOUR_SIGT_PLACEHOLDER";
        }
        #endregion
        #endregion
    }
}
