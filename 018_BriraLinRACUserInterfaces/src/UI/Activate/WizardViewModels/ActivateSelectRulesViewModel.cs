/*
 * Drives the rule-selection step of the activation wizard: the user ticks rule nodes, and
 * IsNextable follows RuleNodes.IsAllowNext whenever a node changes. The Next command starts a
 * background worker that builds a request from GetQds and GetDes, then sends it through the login
 * or register service call depending on the client's mode. A Success result is persisted, the
 * request email saved, the client reloaded and NextEvent raised; a Fail result or an exception
 * from the worker is shown to the user. IsEnable is cleared while the worker runs and set back
 * when it completes or on Cancel.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.UI.Activate.Utils;
using BriraLin.Framework;
using System.Windows.Input;
using System.ComponentModel;
using BriraLin.RAC.Core;
using BriraLinInfo = BriraLin.RAC.Core.BriraLinInfo;
using BriraLin.Services;
using BriraLin.RAC.ExtensionService.Core.Data;
using ActivateClients;


namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels
{
    internal class ActivateSelectRulesViewModel : ActivateRulesViewModelBase
    {
        public ActivateSelectRulesViewModel()
        {
            PreviousCommand = new DelegateCommand(OnPrevious);
            NextCommand = new DelegateCommand(OnBuildActivataCode);
            // Indexing RuleNodes[0] requires the base type to have built at least one node.
            // IsNextable is set directly because no collection change has fired yet.
            RuleNodes[0].IsChecked = true;
            IsNextable = true;
            // From here on, every property change inside the node collection recomputes
            // IsNextable.
            RuleNodes.PropertyChangedInCollection += new Action<bool, IList<RuleCheckableNode>>(RuleTree_PropertyChangedInCollection);
            InitializeBackgroundWorker();
        }

        /// <summary>
        /// Both arguments are ignored; only the collection's aggregate IsAllowNext decides whether
        /// Next is allowed.
        /// </summary>
        void RuleTree_PropertyChangedInCollection(bool arg1, IList<RuleCheckableNode> arg2)
        {
            this.IsNextable = this.RuleNodes.IsAllowNext;
        }

        public event Action PreviousEvent;
        public event Action NextEvent;
        #region IWizardContentViewModel Members


        public string CopyRightBy
        {
            get
            {
                return BriraLinInfo.BriraLinInfos.Copyright.PartnerName;
            }
        }
        /// <summary>
        /// CancelAsync only raises the worker's cancellation flag; it does not stop the pending
        /// service call. Within DoWork, the worker is handed only to
        /// AsynInfoDisplayer.RequestingActivateCode.
        /// </summary>
        public void Cancel()
        {
            this.IsEnable = true;
            ActivateBackgroundWorker.CancelAsync();
        }

        #endregion


        #region OnPrevious/Next Operations
        public ICommand NextCommand { get; private set; }
        public ICommand PreviousCommand { get; private set; }

        /// <summary>
        /// NextCommand 调用的方法
        /// </summary>
        private void OnBuildActivataCode()
        {
            // When EnableToNext returns false nothing happens; otherwise the request runs on the
            // worker so the UI thread is not blocked.
            if (EnableToNext())
            {
                ActivateBackgroundWorker.RunWorkerAsync();
            }
        }


        /// <summary>
        /// PreviousCommand调用的方法
        /// </summary>
        private void OnPrevious()
        {
            if (PreviousEvent != null)
            {
                PreviousEvent.Invoke();
            }
        }

        #endregion
        #region [BackgroundWorker Processing]

        public BackgroundWorker ActivateBackgroundWorker
        {
            get;
            private set;
        }
        void InitializeBackgroundWorker()
        {
            var worker = new BackgroundWorker();
            // Cancellation support must be on, or the CancelAsync call in Cancel throws
            // InvalidOperationException.
            worker.WorkerSupportsCancellation = true;

            this.ActivateBackgroundWorker = worker;
            ActivateBackgroundWorker.DoWork += new DoWorkEventHandler(b_DoWork);
            ActivateBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
        }
        /// <summary>
        /// Runs after DoWork ends, including after its early returns. e.Error is set only when
        /// DoWork threw; Fail results are shown inside DoWork instead.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.IsEnable = true;
            if (e.Error != null)
            {
                FrameworkSetting.Logger.Error("创建激活码失败！", e.Error);
                ShowInfomation(e.Error.Message);
            }
        }

        private void b_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set from the worker thread; it is restored in RunWorkerCompleted or Cancel.
            this.IsEnable = false;
            ClientRequestResult ret = null;
            ClientRequestInfo requestInfo = ActivateClient.ClientActivate.CreateRequestInfo();
            requestInfo.Qds = GetQds();
            requestInfo.Des = GetDes();
            // In login mode the stored login info is sent; otherwise the stored registration info
            // is sent, with the same request in both cases.
            if (ActivateClient.ClientActivate.IsLoginMode())
            {
                ClientLoginInfo loginInfo = ActivateClient.ClientActivate.GetLoginInfo();
                Func<ClientLoginInfo, ClientRequestInfo, ClientRequestResult> request = ActivateServiceClient.Instance.RequestByLogin;
                IAsyncResult asyncResult = request.BeginInvoke(loginInfo, requestInfo, null, null);
                // The call runs through the delegate's BeginInvoke so RequestingActivateCode can
                // watch it. When that returns true, DoWork returns without EndInvoke and no result
                // is processed.
                if (AsynInfoDisplayer.RequestingActivateCode(asyncResult, ActivateBackgroundWorker, e, ShowInfomation))
                {
                    return;
                }
                ret = request.EndInvoke(asyncResult);
            }
            else
            {
                ClientRegisterInfo registerInfo = ActivateClient.ClientActivate.GetRegisterInfo();
                Func<ClientRegisterInfo, ClientRequestInfo, ClientRequestResult> request = ActivateServiceClient.Instance.RequestByRegister;
                IAsyncResult asyncResult = request.BeginInvoke(registerInfo, requestInfo, null, null);
                if (AsynInfoDisplayer.RequestingActivateCode(asyncResult, ActivateBackgroundWorker, e, ShowInfomation))
                {
                    return;
                }
                ret = request.EndInvoke(asyncResult);
            }
            // A null result ends the work without a message; RunWorkerCompleted still re-enables
            // the view.
            if (ret == null)
            {
                return;
            }
            // For Success, ResultInfo is persisted, the email saved and the client reloaded before
            // the wizard advances. For Fail, ResultInfo is shown as the message; any other result
            // type does nothing.
            switch (ret.ResultType)
            {
                case (ExtensionService.Core.Data.ClientRequestResultType.Success):
                    ActivateClient.ClientActivate.Persist(ret.ResultInfo);
                    ActivateClient.ClientActivate.SaveEmail(requestInfo.Email);
                    ActivateClient.ClientActivate.Reload();
                    if (NextEvent != null)
                    {
                        NextEvent();
                    }
                    return;
                case (ExtensionService.Core.Data.ClientRequestResultType.Fail):
                    ShowInfomation(ret.ResultInfo);
                    return;
                default:
                    return;
            }
        }
        #endregion
    }
}
