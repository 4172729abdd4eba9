/*
 * View-model state for an activation dialog, built on Prism's NotificationObject so that bound
 * views are told when most values change. It holds the window title, the waiting text, the dialog
 * result, the serial number, the client and update version data, and the platform and product
 * identity, plus a BackgroundWorker slot for background work. Some setters skip notification when
 * the value is unchanged, some notify on every assignment, and a few never notify. Callers must
 * not assume that every property change reaches the view.
 */
using System.Windows;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Utils;
using RME = BriraLin.RAC.UserInterfaces.Resources.RME;
using System.ComponentModel;
using ActivateClient;
using Utils = BriraLin.RAC.Utility.Utils;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.StateMachineCore;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Forms.ViewModels
{
    internal partial class ActivizeViewModel : NotificationObject
    {
        private object _Cancel;
        private object _Continue;
        /// <summary>
        /// Three-state result: null, true or false. The DialogResult setter compares with lifted
        /// nullable equality, so a change from null to false counts as a change and notifies.
        /// </summary>
        private bool? m_DialogResult;
        private BackgroundWorker m_Worker;
        private string m_SerialNumber;
        private ClientLocalVersion m_ClientVersionInfo;
        private GetUpdateInfoResult m_VersionInfo;
        private string m_PlatformName;
        private string m_ProductName;
        private string m_ProductCode;
        private string m_ProductVersion;

        public string Title
        {
            get
            {
                return this.m_Title;
            }

            set
            {
                // The string != comparison is by value. Setting the same title twice raises no
                // second PropertyChanged, which keeps bound controls from refreshing for nothing.
                bool flag = this.m_Title != value;
                if (flag)
                {
                    this.m_Title = value;
                    // The lambda lets Prism take the property name from the expression, so the
                    // notification follows a rename of Title and does not rely on a string
                    // literal.
                    this.RaisePropertyChanged(() => this.Title);
                }
            }
        }

        public string WaitingInfo
        {
            get
            {
                return this.m_WaitingInfo;
            }

            set
            {
                // Same pattern as Title. Repeated identical waiting messages, such as those sent
                // while polling, raise no change event.
                bool flag = this.m_WaitingInfo != value;
                if (flag)
                {
                    this.m_WaitingInfo = value;
                    this.RaisePropertyChanged(() => this.WaitingInfo);
                }
            }
        }

        public bool? DialogResult
        {
            get
            {
                return this.m_DialogResult;
            }

            set
            {
                // Both sides are bool?, so null compared with null is equal and skips
                // notification, while null compared with true or false is a change.
                if (this.m_DialogResult != value)
                {
                    this.m_DialogResult = value;
                    this.RaisePropertyChanged(() => this.DialogResult);
                }
            }
        }

        public BackgroundWorker Worker
        {
            get
            {
                return this.m_Worker;
            }

            private set
            {
                // Compares by reference. Assigning the same worker instance again does nothing,
                // and even a real replacement raises no PropertyChanged, so bindings on Worker are
                // not refreshed.
                bool flag = this.m_Worker == value;
                if (!flag)
                {
                    this.m_Worker = value;
                }
            }
        }

        private void m_Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        public string SerialNumber
        {
            get
            {
                return this.m_SerialNumber;
            }

            set
            {
                // Unlike Title, this setter notifies on every assignment, including one that
                // repeats the current value.
                this.m_SerialNumber = value;
                this.RaisePropertyChanged(() => this.SerialNumber);
            }
        }

        public ClientLocalVersion ClientVersionInfo
        {
            get
            {
                return this.m_ClientVersionInfo;
            }

            set
            {
                // No notification is raised here, so a view bound to ClientVersionInfo only sees
                // values read after it was set.
                this.m_ClientVersionInfo = value;
            }
        }

        private void m_Worker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        public GetUpdateInfoResult VersionInfo
        {
            get
            {
                return this.m_VersionInfo;
            }

            private set
            {
                // Private and silent: only this class can set it, and no change event follows.
                this.m_VersionInfo = value;
            }
        }

        public string PlatformName
        {
            get
            {
                return this.m_PlatformName;
            }

            private set
            {
                // Notifies on every assignment. This is also true of ProductName, ProductCode and
                // ProductVersion, which can likewise only be set inside the class.
                this.m_PlatformName = value;
                this.RaisePropertyChanged(() => this.PlatformName);
            }
        }

        public string ProductName
        {
            get
            {
                return this.m_ProductName;
            }

            private set
            {
                this.m_ProductName = value;
                this.RaisePropertyChanged(() => this.ProductName);
            }
        }

        public string ProductCode
        {
            get
            {
                return this.m_ProductCode;
            }

            private set
            {
                this.m_ProductCode = value;
                this.RaisePropertyChanged(() => this.ProductCode);
            }
        }

        public string ProductVersion
        {
            get
            {
                return this.m_ProductVersion;
            }

            private set
            {
                this.m_ProductVersion = value;
                this.RaisePropertyChanged(() => this.ProductVersion);
            }
        }

        public ActivizeViewModel()
        {
        }

        public void Continued()
        {
        }

        public void Cacnel()
        {
        }
    }
}
