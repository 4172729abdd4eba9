/*
 * Backs an About dialog through MEF and WPF data binding. The class is exported as a new instance
 * per import, and every setter except LoginId raises PropertyChanged so bound controls refresh.
 * The constructor reads the executing assembly's version only when a connectivity check reports
 * connected. It then copies display text from AboutInfo and wires ExitCommand, which ends the
 * dialog by setting DialogResult. Assigning Email runs Init, which, once a session id is cached,
 * fixes the support address and rebuilds VersionNumber from the version the constructor captured.
 * CheckExpired is a static helper that fetches the logged-on user's address only when its own
 * connectivity check succeeds.
 */
using System;
using BriraLin.RAC.Modeling.Modules.Environment.Wpf.Helps;
using BriraLin.RAC.Modeling.Modules.Environment.Wpf.Lib;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.Properties;
using Path = System.IO.Path;

namespace BriraLin.RAC.UserInterfaces.UI.AboutBriralin.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class AboutViewModel : NotificationObject
    {
        #region field

        private string title;
        private string productName;
        private string companyName;
        private string userName;
        private string userLevel;
        private string activateStatus;
        private string expired;
        private string loginId;
        private string contactName;
        private string version;
        private string telephone;
        private string uri;
        private string email;
        private string toMailEmail;
        private string copyright;
        private string feedBack;
        private string rttp;

        /// <summary>
        /// Assembly version text and its "v"-prefixed form. Both are set together in the
        /// constructor and stay null when the connectivity check fails, which decides the branch
        /// Init takes.
        /// </summary>
        private string v;
        private string compare;

        /// <summary>
        /// Nullable so it stays null until ExitCommand runs and sets it to true.
        /// </summary>
        private bool? dialogResult;
        private ImageSource banner;

        private DelegateCommand exitCommand;

        #endregion

        #region property

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        public string ProductName
        {
            get { return productName; }
            set
            {
                productName = value;
                RaisePropertyChanged("ProductName");
            }
        }

        /// <summary>
        /// Gets or sets the name of the company.
        /// </summary>
        /// <value>The name of the company.</value>
        public string CompanyName
        {
            get { return companyName; }
            set
            {
                companyName = value;
                RaisePropertyChanged("CompanyName");
            }
        }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                RaisePropertyChanged("UserName");
            }
        }

        /// <summary>
        /// Gets or sets the user level.
        /// </summary>
        /// <value>The user level.</value>
        public string UserLevel
        {
            get
            {
                return userLevel;
            }
            set
            {
                userLevel = value;
                RaisePropertyChanged("UserLevel");
            }
        }

        /// <summary>
        /// 激活状态
        /// </summary>
        public string ActivateStatus
        {
            get { return activateStatus; }
            set
            {
                activateStatus = value;
                RaisePropertyChanged("ActivateStatus");
            }
        }

        /// <summary>
        /// 到期时间
        /// </summary>
        public string ExpiredDate
        {
            get
            {
                return expired;
            }
            set
            {
                expired = value;
                RaisePropertyChanged("ExpiredDate");
            }

        }

        /// <summary>
        /// 登陆Id
        /// </summary>
        public string LoginId
        {
            get { return loginId; }
            // Unlike the other setters, this one raises no PropertyChanged, so a bound view will
            // not see later changes to LoginId.
            set
            {
                loginId = value;
            }
        }

        /// <summary>
        /// 联系人名称
        /// </summary>
        public string PartnerName
        {
            get { return contactName; }
            set
            {
                contactName = value;
                RaisePropertyChanged("PartnerName");
            }
        }

        /// <summary>
        /// Gets or sets the version number.
        /// </summary>
        /// <value>The version number.</value>
        public string VersionNumber
        {
            get { return version; }
            set
            {
                version = value;
                RaisePropertyChanged("VersionNumber");
            }
        }

        /// <summary>
        /// Gets or sets the telephone.
        /// </summary>
        /// <value>The telephone.</value>
        public string Telephone
        {
            get { return telephone; }
            set
            {
                telephone = value;
                RaisePropertyChanged("Telephone");
            }
        }

        /// <summary>
        /// Gets or sets the internet URI.
        /// </summary>
        /// <value>The internet URI.</value>
        public string InternetUri
        {
            get { return uri; }
            set
            {
                uri = value;
                RaisePropertyChanged("InternetUri");
            }
        }

        public string RetrievePasswordUri
        {
            get { return rttp; }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email
        {
            get { return email; }
            // The assigned value is stored first, then Init may overwrite the field with the fixed
            // support address when a session id is cached; the change notification is raised
            // afterwards in both cases.
            set
            {
                email = value;
                Init();
                RaisePropertyChanged("Email");
            }
        }

        public string MailToEmail
        {
            get { return toMailEmail; }
            set
            {
                toMailEmail = value;
                RaisePropertyChanged("MailToEmail");
            }
        }

        /// <summary>
        /// 版权
        /// </summary>
        public string CopyrightBy
        {
            get { return copyright; }
            set
            {
                copyright = value;
                RaisePropertyChanged("CopyrightBy");
            }
        }

        public string FeedBack
        {
            get { return feedBack; }
            set
            {
                feedBack = value;
                RaisePropertyChanged("FeedBack");
            }
        }


        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        public ImageSource Banner
        {
            get
            {

                // Each read asks ResourceService for BriraLinLOGO.png from this class's own
                // assembly; the field is overwritten on every read rather than reused.
                banner = ResourceService.GetLocalImage(this.GetType().Assembly, "BriraLinLOGO.png");
                return banner;
            }
        }

        #endregion

        #region ctor

        /// <summary>
        /// MEF calls this parameterless constructor, and with the NonShared policy each import gets
        /// a new instance, so the connectivity check and the AboutInfo read run once per dialog.
        /// </summary>
        [ImportingConstructor]
        public AboutViewModel()
        {
            string ic = CheckInternetConnecting();

            if (ic == ConstStrings.CONNECTED)
            {
                AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
                v = assemblyName.Version.ToString();
                compare = "v" + v;
            }

            // The product's own configs and the licence state; the exit button closes the box.
            var about = new AboutInfo();
            Title = about.Title;
            ProductName = about.ProductName;
            CopyrightBy = about.CopyrightBy;
            InternetUri = about.InternetUri;
            VersionNumber = about.VersionNumber;
            ActivateStatus = about.ActivateStatus;
            ExitCommand = new DelegateCommand(ExitCommandExcute);
        }

        #endregion

        #region command

        /// <summary>
        /// 取消
        /// </summary>
        public DelegateCommand ExitCommand
        {
            get { return exitCommand; }
            set
            {
                exitCommand = value;
                RaisePropertyChanged("ExitCommand");
            }
        }

        /// <summary>
        /// Only sets DialogResult to true; its change notification is how the bound view learns
        /// that the dialog should end.
        /// </summary>
        public void ExitCommandExcute()
        {
            DialogResult = true;
        }

        #endregion

        #region methods

        /// <summary>
        /// Static, so it can run without an instance. It returns an empty string unless the check
        /// against its own URL reports connected. Only then does it look up the logged-on user for
        /// the cached session id and return that user's address after passing it through
        /// Ue.ModifyUriBasedOnSystem.
        /// </summary>
        public static string CheckExpired()
        {
            string email = string.Empty;
            string url = "http://www.product-updates.example/expired.html";
            string ic = CheckInternetConnecting(url);
            if (ic == ConstStrings.CONNECTED)
            {
                var userInfo = LoggerSvrMgr.LoggerService.Instance.RemoteLoggerSvr.PeekLoggedOnUserInformation(LocalDataCacheSvr.LocalDataCache.Instance.UniqueSessionId);
                email = Ue.ModifyUriBasedOnSystem(userInfo.EmailAddress);
            }

            return email;
        }

        /// <summary>
        /// Runs from the Email setter, so it works with whatever v and compare the constructor left
        /// behind.
        /// </summary>
        private void Init()
        {
            // Leaves Email and VersionNumber untouched when the cached session id prints as empty
            // text or as the all-zero Guid.
            if (LocalDataCacheSvr.LocalDataCache.Instance.UniqueSessionId.ToString() == null
                || LocalDataCacheSvr.LocalDataCache.Instance.UniqueSessionId.ToString() == ""
                || LocalDataCacheSvr.LocalDataCache.Instance.UniqueSessionId.ToString() == Guid.Empty.ToString())
            {
                return;
            }

            email = "support@vendor.example";
            RaisePropertyChanged("Email");

            // compare equals "v" + v only when the constructor saw a connection, since both were
            // built from the same version. When not connected, v is null, so "v" + v yields "v",
            // which does not equal the null compare, and the ConstStrings.AbateClient text is used
            // instead.
            if (compare == "v" + v)
            { VersionNumber = "时间:2016.2月.08" + "  " + "版本编码:" + "v" + v + "  " + "【当前为最新的正式发布版】"; }
            else
            { VersionNumber = "时间:2016.2月.08" + "  " + "版本编码:" + "v" + v + "  " + ConstStrings.AbateClient; }
        }

        #endregion
    }
}
