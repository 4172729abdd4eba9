/*
 * Holds the text, contact details, version and banner image for an About dialog, with defaults set
 * in the constructor and exposed as plain properties for binding. MEF exports it as a non-shared
 * part, so each import gets a new instance with fresh defaults. ExitCommand runs
 * ExitCommandExcute, which opens a save-file dialog and sets DialogResult to null when the user
 * does not confirm. Only Banner and RetrievePasswordUri compute anything on read.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows.Media.Imaging;
using BriraLin.RAC.RvtWrap.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;

namespace BriraLin.RAC.UserInterfaces.UI.AboutBriralin.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class UsbAboutViewModel : NotificationObject
    {
        #region Fields

        private string title;
        private string productName;
        private string companyName;
        private string versionNumber;
        private string copyright;
        private string feedback;
        private string userName;
        private string userLevel;
        private string activateStatus;
        private string expiredDate;
        private string telephone;
        private string loginId;
        private string _partnerName;
        private string email;
        private string mailtoemail;
        private string _internetUri;
        private string _copyrightBy;
        /// <summary>
        /// Nullable so it can hold a three-state dialog result; RequestTrialFile writes null here
        /// when the save dialog is not confirmed.
        /// </summary>
        private bool? dialogResult;
        private System.Windows.Media.ImageSource _banner;

        public string CopyrightBy
        {
            get { return _copyrightBy; }
            set { this._copyrightBy = value; }
        }

        public string InternetUri
        {
            get { return _internetUri; }
            set { this._internetUri = value; }
        }

        public string RetrievePasswordUri
        {
            // Rebuilt on every read from the current loginId, so a later LoginId set is reflected;
            // with the constructor's empty loginId the query value is empty.
            get
            {
                return "http://www.vendor.example/getpasswd.aspx?loginid=" + loginId;
            }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string MailToEmail
        {
            get { return mailtoemail; }
            set { mailtoemail = value; }
        }

        public string PartnerName
        {
            get { return _partnerName; }
            set
            {
                _partnerName = value;
            }
        }

        public string LoginId
        {
            get { return loginId; }
            set
            {
                loginId = value; 
            }
        }

        public string FeedBack
        {
            get { return feedback; }
            set
            {
                feedback = value; 
            }
        }

        public string Telephone
        {
            get { return telephone; }
            set { telephone = value; }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value; 
            }
        }

        public string ProductName
        {
            get { return productName; }
            set
            {
                productName = value; 
            }
        }

        public string CompanyName
        {
            get { return companyName; }
            set
            {
                companyName = value; 
            }
        }

        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value; 
            }
        }

        public string UserLevel
        {
            get { return userLevel; }
            set
            {
                userLevel = value; 
            }
        }

        public string ActivateStatus
        {
            get { return activateStatus; }
            set
            {
                activateStatus = value; 
            }
        }

        public string ExpiredDate
        {
            get { return expiredDate; }
            set
            {
                expiredDate = value; 
            }
        }

        public string VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; }
        }

        public System.Windows.Media.ImageSource Banner
        {
            get {
                // Loads the image on first read and caches it, so later reads return the same
                // ImageSource; if BitmapFrame.Create throws, the field stays null and the next
                // read tries again.
                if(_banner == null) {
                    var u = new Uri("UI/AboutBriralin/Resources/Images/banner.jpg", UriKind.RelativeOrAbsolute);
                    var imageSource = BitmapFrame.Create(u);
                    _banner = imageSource;
                }
                return _banner; 
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Setters in this class store values without raising PropertyChanged, so the defaults
        /// below are what a binding sees unless it re-reads a property.
        /// </summary>
        [ImportingConstructor]
        public UsbAboutViewModel()
        {

            ExitCommand = new DelegateCommand(ExitCommandExcute);

            title = "澡架软件";
            productName = "";
            companyName = "示例软件公司";
            userName = "";
            activateStatus = "";
            expiredDate = "";
            loginId = "";
            versionNumber = CollaborationClientUtility.GetCurrentFileVersionInfo().FileVersion;
            email = "admin@vendor.example";
            // The same address as email with the at-sign percent-encoded; the fields are set
            // independently, so changing Email leaves MailToEmail as it is.
            mailtoemail = "admin%40vendor.example";
            telephone = "400-000-0000";
            _copyrightBy = "示例信息公司";
            // productName is already empty here, so PartnerName starts empty, and a later
            // ProductName set does not change it.
            _partnerName = productName;
            _internetUri = "http://www.vendor.example";

            // Built from telephone, so telephone must be assigned above this line; a later
            // Telephone set does not update FeedBack.
            feedback = "您的建议意见是最宝贵的财富！如果您觉得本产品还不够完善，欢迎提出意见!\n" + telephone + "\nQQ群：10000000(厅局)";

        }
        #endregion

        #region Properties
        
        public DelegateCommand ExitCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <returns></returns>
        private string GetAuthCode()
        {
            return "";
        }

        public static string CheckExpired()
        {
            return "";
        }

        /// <summary>
        /// Bound through ExitCommand; its only action is to run RequestTrialFile.
        /// </summary>
        public void ExitCommandExcute()
        {
            RequestTrialFile();
            return;
        }

        private void RequestTrialFile()
        {

            var cJString = new HcStringConvert();

            // The filter comes from passing this literal to DreturnFilestr rather than being
            // written out here.
            var saveFileDialog = new SaveFileDialog { Filter = cJString.DreturnFilestr("Hc88Px0OGiALO0BJNkRdSzhAb")};
            // ShowDialog returns a bool?, so this test covers both false and null; in either case
            // DialogResult becomes null, and when the user confirms, nothing is done with the
            // chosen path.
            if (saveFileDialog.ShowDialog() != true)
            {
                this.DialogResult = null;
            }
        }

        #endregion

    }
}
