/*
 * Drives a login step and then a rule-binding dialog. The next command checks that the account and
 * password are not empty, tries to connect through LoginViewModel, and on success sets
 * DialogResult to true and starts a BackgroundWorker. The worker fetches the server's rule list
 * off the UI thread. When it completes, local rules are marked open or closed by matching Code and
 * shown in a BindingRulesWindow. Confirming posts additions and removals to the server, and
 * closing the window any other way ends the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.ExtensionService.Core.CommunicationMethod;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.BindingRules;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Views;
using BriraLin.RAC.UserInterfaces.UI.Permission.RoleGroup.Views;
using BriraLin.RAC.UserInterfaces.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    class ListenNetAuthorizationViewModel : NotificationObject
    {
        /// <summary>
        /// 版权提示内容
        /// </summary>
        public string CopyRightBy
        {
            get
            {
                var attribute = Attribute.GetCustomAttribute(typeof(App).Assembly, typeof(System.Reflection.AssemblyCopyrightAttribute))
                             as System.Reflection.AssemblyCopyrightAttribute;
                if (attribute == null)
                {
                    return null;
                }
                else
                {
                    return attribute.Copyright;
                }
            }
        }

        private string _account = string.Empty;

        /// <summary>
        /// 账号
        /// </summary>
        public string Account
        {
            get { return _account; }
            set { _account = value; this.RaisePropertyChanged(() => this.Account); }
        }

        private string _password = string.Empty;

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value; this.RaisePropertyChanged(() => this.Password);
            }
        }

        private ICommand _nextCommand;

        /// <summary>
        /// 下一步命令
        /// </summary>
        public ICommand NextCommand
        {
            get
            {
                // The command is created on the first get and cached, so every binding receives
                // the same instance.
                return this._nextCommand ?? (this._nextCommand = new DelegateCommand(this.LogIn));
            }
            private set
            {
                this._nextCommand = value;
            }
        }

        void LogIn()
        {
            // The account is checked before the password. Either check shows a prompt and returns
            // before any connection attempt.
            if (string.IsNullOrEmpty(Account)) { MessageBox.Show("登陆名不能为空!","提示"); return; }
            if (string.IsNullOrEmpty(Password)) { MessageBox.Show("密码不能为空!", "提示"); return; }
            LoginViewModel login = new LoginViewModel();
            bool? loginFlag = login.TryConnecting(Account, Password);
            // TryConnecting returns bool?, and GetValueOrDefault treats null as failure, so only
            // an explicit true sets DialogResult and starts loading rules. Initialize returns at
            // once because RunWorkerAsync does not wait for the work.
            if (loginFlag.GetValueOrDefault()) { DialogResult = true; Initialize(); }
        }

        private bool? _dialogResult;

        /// <summary>
        /// 登陆结果
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; this.RaisePropertyChanged(() => this.DialogResult); }
        }

        System.ComponentModel.BackgroundWorker _backgroundWorker;

        /// <summary>
        /// 后台工作器
        /// </summary>
        public System.ComponentModel.BackgroundWorker BackgroundWorker
        {
            get
            {
                return this._backgroundWorker;
            }

            private set
            {
                this._backgroundWorker = value;
            }
        }

        void Initialize()
        {
            // Each successful login creates a fresh worker. Its handlers are attached here and
            // detached again in the completion handler.
            this.BackgroundWorker = new BackgroundWorker();
            this.BackgroundWorker.WorkerReportsProgress = true;
            this.BackgroundWorker.WorkerSupportsCancellation = true;
            this.BackgroundWorker.DoWork += 
                new DoWorkEventHandler(BackgroundWorker_DoWork);
            this.BackgroundWorker.RunWorkerCompleted += 
                new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
            this.BackgroundWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Because the worker is started from the UI thread, BackgroundWorker raises
        /// RunWorkerCompleted back on that thread, which is what lets this handler create and show
        /// a window.
        /// </summary>
        void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            this.BackgroundWorker.DoWork -= new DoWorkEventHandler(BackgroundWorker_DoWork);
            this.BackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
            var requestResult = e.Result as ClientRequestResult<RuleInfoRequest>;
            // DoWork stores the request result in e.Result. Any other type, a null, or a
            // non-Successed result ends here silently and shows no window.
            if (requestResult == null || requestResult.ResultType != ClientRequestResultType.Successed) { return; }
            var serverRules = requestResult.Content.Rules;
            var allRules = RuleInfoRequest.GetAllRule();
            foreach (var item in RuleInfoRequest.GetAllRule())
            {
                // Rules are matched by Code. For example, if the server returns Code X with Id 7,
                // the local rule with Code X gets IsOpen true and Id 7, while a local rule whose
                // Code is absent from the server list gets IsOpen false.
                var rule = serverRules.FirstOrDefault(t=>t.Code == item.Code);
                if (rule != null) { item.IsOpen = true; item.Id = rule.Id; }else{
                    item.IsOpen = false;
                }
            }

            //绑定UI
            BindingRulesWindow bindingRulesWindow = new BindingRulesWindow();
            // The handler reads the checkbox state and the grid rows each time Checked fires, not
            // when it is attached.
            bindingRulesWindow.checkBoxOnlyOneAccount.Checked += new RoutedEventHandler(delegate(object sender1, RoutedEventArgs args)
            {
                checkBoxOnlyOneAccount_Checked(bindingRulesWindow.checkBoxOnlyOneAccount.IsChecked == true, bindingRulesWindow.GetDataGridRows());
            });
            bindingRulesWindow.SetDataGridData(allRules);//展示所有的权限
            // ShowDialog blocks until the window closes. A result of false or null ends the
            // process with exit code 0.
            if (bindingRulesWindow.ShowDialog() == true)
            {
                // Each row's Rule, as edited in the dialog, is compared by Code against allRules
                // in SyncBindingRules.
                this.SyncBindingRules(allRules, bindingRulesWindow.GetDataGridRows().Select(t => t.Rule).ToList());
            }
            else {
                Environment.Exit(0); 
            }
        }

        /// <summary>
        /// Runs on a worker thread and only sends the request and stores the result, touching no UI
        /// objects.
        /// </summary>
        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            RuleInfoRequest request = new RuleInfoRequest();
            e.Result = ClientService.ExecuteClientRequest(request);
        }

        /// <summary>
        /// 同步绑定规则
        /// </summary>
        /// <param name="bindingRules"></param>
        /// <param name="rules"></param>
        void SyncBindingRules(IList<Rule> bindingRules, IList<Rule> rules)
        {
            // Worked example: a row with Code A that is enabled with Id 0 is added; a row with
            // Code B that is disabled with Id 5 is removed. An enabled row with Id 5 or a disabled
            // row with Id 0 appears in neither list. The items sent come from bindingRules, not
            // from the rows.
            var requestContent = new RuleInfoContent();
            // Rows with Id 0 have no server entry yet, and rows with an Id greater than 0 already
            // exist on the server. The add filter picks rules whose matching row has IsEnabled
            // true, and the remove filter those whose matching row has IsEnabled false or null.
            var addRules = bindingRules.Where(t => rules.Any(tt => tt.Code == t.Code && tt.IsEnabled.GetValueOrDefault() && tt.Id == 0)).ToList();
            var removeRules = bindingRules.Where(t => rules.Any(tt => tt.Code == t.Code && !tt.IsEnabled.GetValueOrDefault() && tt.Id > 0)).ToList();
            requestContent.Rules = addRules.Concat(removeRules).ToList();
            // This call runs synchronously on the UI thread, because SyncBindingRules is reached
            // from the completion handler. A failed request only shows a prompt.
            RuleInfoRequest request = new RuleInfoRequest(Account);
            request.Content = requestContent;
            var requestResult = ClientService.ExecuteClientRequest(request, CommunicationMethodType.Post) as ClientRequestResult<RuleInfoRequest>;
            if (requestResult == null || requestResult.ResultType != ClientRequestResultType.Successed)
            {
                MessageBox.Show("设置规则失败!", "提示");
            }
        }

        /// <summary>
        /// 设置只允许一个账户同时登录
        /// </summary>
        /// <param name="isChecked"></param>
        /// <param name="rows"></param>
        void checkBoxOnlyOneAccount_Checked(bool isChecked, IList<RuleCheckableNode> rows)
        {
            // Only a checked state is handled; unchecking the box changes nothing.
            if (!isChecked) { return; }
            var roleAdministrator = rows.FirstOrDefault(t => t.Rule.OwnerType == OwnerType.Role && t.Rule.RoleName == RoleDefaults.Administrator && t.Rule.Code == BindingRuleType.OnlyOneAccount);
            if (roleAdministrator == null) { return; }
            // If any non-Administrator role row for OnlyOneAccount has IsChecked exactly false,
            // the Administrator row is unchecked. For example, with R1 checked and R2 unchecked,
            // the Administrator row is set to false.
            foreach (var item2 in rows.Where(t => t.Rule.OwnerType == OwnerType.Role && t.Rule.RoleName != RoleDefaults.Administrator && t.Rule.Code == BindingRuleType.OnlyOneAccount))
            {
                if (item2.IsChecked == false) { roleAdministrator.IsChecked = false; }            
            }
        }

        public void SetCommandBinding(BindingRulesWindow bindingRulesWindow)
        {
        }
    }
}
