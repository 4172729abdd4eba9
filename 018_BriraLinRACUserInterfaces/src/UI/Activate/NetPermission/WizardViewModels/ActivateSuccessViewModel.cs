using BriraLin.RAC.UserInterfaces.BasesClass.Command;
using BriraLin.RAC.UserInterfaces.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels
{
    class ActivateSuccessViewModel : NotificationObject, ISingleView
    {
        public event Action NextEvent;

        public void Cancel()
        {

        }

        public string CopyRightBy
        {
            get
            {
                if (Resources.Culture.Name == "zh-CN")
                {
                    if (DateTime.Now.Year == 2017)
                        return "2017 ${DordaDextation}";
                    else
                        return "2014-" + DateTime.Now.Year + " ${DordaDextation}";
                }
                else
                {
                    return "Copyright © 2014-" + DateTime.Now.Year + " ${DordaDextation}";
                }
            }
        }

        /// <summary>
        /// Each read builds a new BitmapImage from an absolute pack URI, so the image must be
        /// compiled into the application as a resource. zh-CN gets the plain file name and all
        /// other cultures get the _En variant.
        /// </summary>
        public System.Windows.Media.ImageSource ActivateSuccess
        {
            get
            {
                if (Resources.Culture.Name == "zh-CN")
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Image/Auth/activateSuccess.jpg", UriKind.Absolute));
                return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Image/Auth/activateSuccess_En.jpg", UriKind.Absolute));
            }
        }

        /// <summary>
        /// This follows the same culture split and pack-URI loading as ActivateSuccess, but uses a
        /// different image pair.
        /// </summary>
        public System.Windows.Media.ImageSource ActivateDown
        {
            get
            {
                if (Resources.Culture.Name == "zh-CN")
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Image/Auth/umidong.png", UriKind.Absolute));
                return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Image/Auth/umidong_En.png", UriKind.Absolute));
            }
        }

        public string ActivateTitle
        {
            get;
            set;
        }

        public string ActivateType
        {
            get;
            set;
        }

        public string CompanyName
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string ExpiredTime
        {
            get;
            set;
        }

        public string ContractEmail
        {
            get;
            set;
        }

        public string QQGroupUri
        {
            get;
            set;
        }

        public string MailContractEmail
        {
            get;
            set;
        }

        public ICommand SendMailCommand
        {
            get;
            private set;
        }

        public ICommand JoinQQGroupCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// This runs once from the constructor and assigns JoinQQGroupCommand only.
        /// </summary>
        private void InitiailizeCommad()
        {
            this.JoinQQGroupCommand = new DelegateCommand(this.OpenQQConnnect);
        }

        private void OpenQQConnnect()
        {
            // Process.Start is given a URL rather than an executable, so the system's default
            // handler opens it.
            System.Diagnostics.Process.Start("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
        }

        public ActivateSuccessViewModel()
        {
            this.InitiailizeCommad();
        }

        /// <summary>
        /// The title is chosen by culture. The caller's values are copied as given, the expiry date
        /// is formatted for display, and fixed contact strings are filled in.
        /// </summary>
        public void UpdateMessage(string activateType, string companyName, string name, DateTime expiredDate)
        {
            switch (Resources.Culture.Name)
            {
                case "zh-CN":
                    this.ActivateTitle = "证书激活协议";
                    break;
                default:
                    this.ActivateTitle = "Activate Agreement";
                    break;
            }

            this.CompanyName = companyName;
            this.Name = name;
            this.ActivateType = activateType;
            this.ExpiredTime = GetTransferTimeString(expiredDate);
            this.ContractEmail = "support@company.example";
            this.QQGroupUri = "http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY";
            this.MailContractEmail = "http://mail.qq.com/cgi-bin/qm_share?t=qm_mailme&email=YOUR_ENCODED_EMAIL";
        }

        /// <summary>
        /// Month and day are not zero-padded. For a date with month 3 and day 7, zh-CN gives the
        /// year followed by "年3月7日", while other cultures give the year followed by "-3-7".
        /// </summary>
        private string GetTransferTimeString(DateTime expiredDate)
        {
            if (Resources.Culture.Name == "zh-CN")
            {
                return expiredDate.Year + "年" + expiredDate.Month + "月" + expiredDate.Day + "日";
            }
            return expiredDate.Year + "-" + expiredDate.Month + "-" + expiredDate.Day;
        }
    }

}
