/*
 * Drives a wizard step that waits for online activation and lets the user re-send the activation
 * email. The start command runs a background worker that fetches the client account and the server
 * time, then hands both to ActivateAction.CheckAccount with one callback per outcome. Each
 * callback sets the status text and NetActivateResult, and the worker reads that result straight
 * after the check to decide what to store in ActivateStatusSetter.Instance. A second pair of
 * workers re-sends the email and runs a sixty-second countdown, clearing RePostEnable while the
 * countdown runs.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineCore;
using System.Threading;
using System.Windows.Input;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Media;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.Common;
using ActivateClient;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.UserInterfaces.UI.Activate.Utils;
using BriraLin.RAC.UserInterfaces.UI.Activate.Cancel;
using ActivateActions;
using ActivateClients;
namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels
{
    /// <summary>
    /// Implements ICancelActivate through Cancel, which stops a running activation worker.
    /// </summary>
    class ActivateWaitViewModel : NotificationObject, ICancelActivate
    {
        public event Action NextEvent;
        string email;
        string activateLink;
        bool isEnable;
        string activatingStatus;
        bool rePostEnable;
        string countDown;
        ICommand startActivateCommand;
        BackgroundWorker activeBgWorker;
        ActivateNetResult netActivateResult;
        ICommand rePostEmailCommand;
        BackgroundWorker repostEmailWorker;
        BackgroundWorker countDownWorker;
        /// <summary>
        /// Static, so it is shared by every instance; LocalDigestInfoRefuse creates it on first use
        /// and reuses it afterwards.
        /// </summary>
        static Action showMessageAction;

        public string CopyRightBy
        {
            get { return BriraLin.RAC.Core.BriraLinInfo.BriraLinInfos.Copyright.PartnerName; }
        }

        #region Methods

        /// <summary>
        /// When the worker is idle, the button is re-enabled at once. When it is busy, CancelAsync
        /// only raises a flag, and the worker stops early only if an AsynInfoDisplayer call in
        /// DoWork returns true; IsEnable then comes back in the completed handler.
        /// </summary>
        public void Cancel()
        {
            if (!ActiveBgWorker.IsBusy) IsEnable = true;
            ActiveBgWorker.CancelAsync();
        }

        #endregion
        #region Properties

        public ImageSource ActivateUp
        {
            get { return UISetting.ActivateUp; }
        }

        public ImageSource ActivateDown
        {
            get { return UISetting.ActivateDown; }
        }

        public string Email
        {
            get { return email; }
            set
            {
                email = value;
                RaisePropertyChanged("Email");
            }
        }
        
        /// <summary>
        /// 激活链接
        /// </summary>
        public string ActivateLink
        {
            get { return activateLink; }
            set
            {
                activateLink = value;
                RaisePropertyChanged("ActivateLink");
            }
        }

        public ICommand StartActivateCommand
        {
            get { return startActivateCommand; }
            private set
            {
                startActivateCommand = value;
            }
        }

        /// <summary>
        /// IsEnable is cleared before the start because RunWorkerAsync throws
        /// InvalidOperationException if the worker is still busy.
        /// </summary>
        void StartActivate()
        {
            IsEnable = false;
            ActiveBgWorker.RunWorkerAsync();
        }
        
        public bool IsEnable
        {
            get { return isEnable; }
            set
            {
                isEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }

        public string ActivatingStatus
        {
            get { return activatingStatus; }
            set
            {
                activatingStatus = value;
                RaisePropertyChanged("ActivatingStatus");
            }
        }

        /// <summary>
        /// Also passed to AsynInfoDisplayer and called from the worker thread, so ActivatingStatus
        /// can raise PropertyChanged off the UI thread.
        /// </summary>
        void SetActivatingMessage(string obj)
        {
            ActivatingStatus = obj;
        }


        public BackgroundWorker ActiveBgWorker
        {
            get { return activeBgWorker; }
            private set { activeBgWorker = value; }
        }

        void PrepareActiveBgWorker()
        {
            var worker = new BackgroundWorker();
            // Without this flag, the CancelAsync call in Cancel would throw
            // InvalidOperationException.
            worker.WorkerSupportsCancellation = true;
            ActiveBgWorker = worker;
            ActiveBgWorker.DoWork += new DoWorkEventHandler(ActiveBgWorker_DoWork);
            ActiveBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs after every DoWork ends, whether it returns, is cancelled or throws. IsEnable is
        /// set first so each of those paths re-enables the button. An exception thrown in DoWork,
        /// including one rethrown by EndInvoke, arrives here as e.Error and is logged and shown as
        /// the status text.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsEnable = true;
            if (e.Error != null)
            {
                FrameworkSetting.Logger.Error("Sorry, Some Error Happend, Activate Failed!", e.Error);
                SetActivatingMessage(e.Error.Message);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }

        }

        public ActivateNetResult NetActivateResult
        {
            get { return netActivateResult; }
            private set { netActivateResult = value; }
        }

        void ActiveBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
             // Resets the outcome so a result left by an earlier run cannot select a case in the
             // switch below.
             NetActivateResult = ActivateNetResult.None;
            ActivateData reactiveServerData = null;
            ClientAccount clientAccount = null;
            IsEnable = false;
            // With no activation code, nothing is requested and the run ends with the result still
            // None.
            if (ActivateStatusSetter.Instance.HasActivateCode())
            {
                string serialNumber = ClientActivate.GetSerialNumber();
                Func<string, ClientAccount> gettingActivateCode = ActivateServiceClient.GetInstance().GetAccount;
                // GetAccount runs through the delegate's BeginInvoke, so AsynInfoDisplayer can
                // watch the pending call together with the worker's cancel state. A true return
                // ends the run before EndInvoke.
                var gettingActivateCodeAR = gettingActivateCode.BeginInvoke(serialNumber, null, null);
                if (AsynInfoDisplayer.GetingActivatedCode(gettingActivateCodeAR, ActiveBgWorker, e, SetActivatingMessage))
                {
                    return;
                }
                clientAccount = gettingActivateCode.EndInvoke(gettingActivateCodeAR);


                Func<DateTime> gettingServerTime = ActivateServiceClient.GetInstance().GetServerTime;
                // Same pattern as the account request: a true return from AsynInfoDisplayer ends
                // the run without reading the time.
                var gettingServerTimeAR = gettingServerTime.BeginInvoke(null, null);
                if (AsynInfoDisplayer.GettingServerTime(gettingServerTimeAR, ActiveBgWorker, e, SetActivatingMessage))
                {
                    return;
                }
                var timeServerDateTime = gettingServerTime.EndInvoke(gettingServerTimeAR);

                // CheckAccount takes its callbacks by position, so reordering these arguments
                // would route outcomes to the wrong handlers. The callback it invokes sets
                // NetActivateResult, and reactiveServerData comes back through the out parameter.
                ActivateAction.CheckAccount(clientAccount, timeServerDateTime, ActivateDataRefuse, ActivateCodeRefuse, LocalDigestInfoRefuse, ActivateTimeRefuse, ActivateSuccess, SoftwareNameRefuse, out reactiveServerData);
                // The account is bound whatever the outcome of the check.
                ActivateStatusSetter.Instance.BindClient(clientAccount);

                // If no callback set a result, it stays None and no case runs.
                switch (NetActivateResult)
                {
                    case ActivateNetResult.AccountFail:
                        {
                            ActivateStatusSetter.Instance.BindClientActivateData(reactiveServerData);
                            // A null server record stores DateTime.MinValue as the expiry.
                            ActivateStatusSetter.Instance.SetClientExpired(reactiveServerData == null ? DateTime.MinValue : reactiveServerData.Expired);
                            break;
                        }
                    case ActivateNetResult.CodeFail:
                        {
                            // Unlike the account failure, a code failure still stores the
                            // account's activation code.
                            ActivateStatusSetter.Instance.ActivateCode = clientAccount.ActivateCode;
                            ActivateStatusSetter.Instance.BindClientActivateData(reactiveServerData);
                            ActivateStatusSetter.Instance.SetClientExpired(reactiveServerData == null ? DateTime.MinValue : reactiveServerData.Expired);

                            break;
                        }
                    case ActivateNetResult.Success:
                        {
                            ActivateStatusSetter.Instance.ActivateCode = clientAccount.ActivateCode;
                            ActivateStatusSetter.Instance.BindClientActivateData(reactiveServerData);
                            ActivateStatusSetter.Instance.SetClientExpired(reactiveServerData.Expired);
                            // The server's time of this check, and the local time once the licence
                            // is applied.
                            ActivateStatusSetter.Instance.SetClientLastRightServerTime(timeServerDateTime);
                            ActivateStatusSetter.Instance.ActivateSuccess(reactiveServerData);
                            ActivateStatusSetter.Instance.SetClientLastRightLocalTime(DateTime.Now);
                            // Raised on the worker thread, before RunWorkerCompleted runs.
                            if (NextEvent != null) NextEvent();

                            break;
                        }
                }
            }
            

        }

        /// <summary>
        /// Only this refusal maps to AccountFail. Every other refusal callback sets CodeFail, which
        /// also stores the activation code.
        /// </summary>
        void ActivateDataRefuse()
        {
            SetActivatingMessage("verify server fail,reason:service refuse or client not match server");
            NetActivateResult = ActivateNetResult.AccountFail;
        }
        void ActivateCodeRefuse()
        {
            SetActivatingMessage("verify server fail,reason:Activate Code may have conflict or error.client may have conflict or error.Please contact administrator.");
            NetActivateResult = ActivateNetResult.CodeFail;
        }
        void LocalDigestInfoRefuse()
        {
            SetActivatingMessage("verify server fail,reason:some error happend.");
            // The message box is posted through DispatcherHelper rather than shown directly,
            // because this callback runs on the activation worker's thread.
            if (showMessageAction == null) { showMessageAction = ShowMessage; }
            DispatcherHelper.BeginInvoke(showMessageAction);
            NetActivateResult = ActivateNetResult.CodeFail;
        }
        void ActivateTimeRefuse()
        {
            SetActivatingMessage("verify server fail,reason:may be hacking.");
            NetActivateResult = ActivateNetResult.CodeFail;
        }
        void SoftwareNameRefuse()
        {
            SetActivatingMessage("verify server fail,reason:versionconfig error");
            NetActivateResult = ActivateNetResult.CodeFail;
        }
        void ActivateSuccess()
        {
            SetActivatingMessage("active Success");
            NetActivateResult = ActivateNetResult.Success;
        }
        static void ShowMessage()
        {
            MessageBox.Show("verify server fail,reason:some error happend.");
        }
        #endregion

      


        #region Repost Email

        public bool RePostEnable
        {
            get { return rePostEnable; }
            set
            {
                rePostEnable = value;
                RaisePropertyChanged("RePostEnable");
            }
        }

        public string CountDown
        {
            get { return countDown; }
            set
            {
                countDown = value;
                RaisePropertyChanged("CountDown");
            }
        }

        public ICommand RePostEmailCommand
        {
            get { return rePostEmailCommand; }
            private set
            {
                rePostEmailCommand = value;
            }
        }

        /// <summary>
        /// Starts both workers together. A second call while either one is still busy makes
        /// RunWorkerAsync throw, and RePostEnable is only cleared once the countdown worker starts
        /// running.
        /// </summary>
        void RepostEmail()
        {
            worker_RepostEmail.RunWorkerAsync();
            CountDownWorker.RunWorkerAsync();
        }

        public BackgroundWorker worker_RepostEmail
        {
            get { return repostEmailWorker; }
            private set { repostEmailWorker = value; }
        }

        void Prepworker_RepostEmail()
        {
            // This worker is created without cancellation support, so it cannot be stopped once
            // started.
            worker_RepostEmail = new BackgroundWorker();
            worker_RepostEmail.DoWork += new DoWorkEventHandler(worker_RepostEmail_DoWork);
            worker_RepostEmail.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RepostEmail_RunWorkerCompleted);
        }


        /// <summary>
        /// Only exceptions from RePostEmail reach this handler. A true or false result is already
        /// reported inside DoWork.
        /// </summary>
        void worker_RepostEmail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("Sorry, Some Error Happend, Repost Email Failed, Please Re-Post Email Later!");
                return;
            }

        }

        void worker_RepostEmail_DoWork(object sender, DoWorkEventArgs e)
        {
            // RePostEmail returns a success flag, and both outcomes show a MessageBox from this
            // background thread.
            bool ret = ActivateServiceClient.GetInstance().RePostEmail();

            if (ret)
            {
                MessageBox.Show("Repost Email Successfully");
                return;
            }
            MessageBox.Show("Sorry, Some Error Happend, Repost Email Failed, Please Re-Post Email Later!");
        }

        public BackgroundWorker CountDownWorker
        {
            get { return countDownWorker; }
            private set { countDownWorker = value; }
        }

        void PrepCountDownWorker()
        {
            CountDownWorker = new BackgroundWorker();
            CountDownWorker.DoWork += new DoWorkEventHandler(worker_CountDown_DoWork);
            CountDownWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_CountDown_RunWorkerCompleted);
        }

        /// <summary>
        /// Re-enables the resend button once the countdown has run out.
        /// </summary>
        void worker_CountDown_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RePostEnable = true;
        }

        void worker_CountDown_DoWork(object sender, DoWorkEventArgs e)
        {
            // Trace: "60" is set and then replaced at once by "59". Each value from 59 down to 0
            // is held for about a second, about sixty seconds in all, and then the text is
            // cleared.
            RePostEnable = false;
            CountDown = 60.ToString();
            for (int i = 59; i >= 0; i--)
            {
                CountDown = i.ToString();
                Thread.Sleep(1000);

            }
            CountDown = string.Empty;
        }

        #endregion

        #region Init

        /// <summary>
        /// Copies the shared email into the bound property. The constructor does not call this, so
        /// the owner must call it for the email to show.
        /// </summary>
        public void InitEmail()
        {
            Email = ActivateStatusSetter.Instance.Email;
        }

        /// <summary>
        /// Copies the shared activation link into the bound property. Like InitEmail, it is not
        /// called by the constructor.
        /// </summary>
        public void InitActivateLink()
        {
            ActivateLink = ActivateStatusSetter.Instance.ActivateLink;
        }

        public ActivateWaitViewModel()
        {
            // The backing fields are set directly, so no change notification is raised before the
            // view binds.
            isEnable = true;
            rePostEnable = true;
            // The commands and the three workers are created once here and reused for every click,
            // which is why each start must wait until its worker is idle.
            RePostEmailCommand = new DelegateCommand(RepostEmail);
            StartActivateCommand = new DelegateCommand(StartActivate);
            PrepareActiveBgWorker();
            Prepworker_RepostEmail();
            PrepCountDownWorker();

        }

        #endregion Init
    }
}
