/*
 * Runs an online activation check on a background worker and turns the outcome into a status
 * message and a dialog result for the activation window. SendActivateRequest builds a fresh
 * BackgroundWorker. Worker_DoWork runs off the UI thread, asks OnlineActivationService whether it
 * can connect, and records the outcome in requestResult and netexcepion. Worker_RunWorkerCompleted
 * then resets already and firstLine, reads those two fields, and sets ShowInfo and DialogResult,
 * both of which raise change notifications for bound views. The handlers share state only through
 * these fields, and BackgroundWorker raises completion after DoWork returns, so the fields are
 * written before they are read.
 */
using System;
using System.Net.Sockets;
using System.Management;
using System.Net.NetworkInformation;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.RegServiceReference;
using S = System.Threading;
using BriraLin.RAC.UserInterfaces.Utility;
using BriraLin.RAC.ExtensionService.Core.Data;



namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
internal partial class ActivateAppViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
/// <summary>
/// 获取或者设置操作结果返回信息
/// </summary>
public string ShowInfo
        {
            // The backing field is typed object, so the as cast returns the stored string, or null
            // if the field holds anything else.
            get { return showInfo as string; }
            set 
            {
                showInfo = value;
                RaisePropertyChanged("ShowInfo");
            }
        }
        private void OnShowInfoChanged(string oldValue)
        {
        }

        private object showInfo;
#region 在线激活窗口
/// <summary>
        /// 设置或者获取窗口返回对话结果。
        /// </summary>
        public Nullable<bool> DialogResult
        {
            get { return dialogResult; }
            set
            {
                this.dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }
        private Nullable<bool> dialogResult;

#endregion

#region 耗时任务控制
        /// <summary>
        /// 获取或者设置对耗时任务的引用
        /// </summary>
        public System.ComponentModel.BackgroundWorker Worker
        {
            // The worker is created on first read, so reading Worker before any request gives an
            // idle worker with no handlers attached.
            get
            {
                if (worker == null)
                    worker = new BackgroundWorker();
                return worker;
            }
            private set
            {
                this.worker = value;
            }
        }
        private BackgroundWorker worker;
        

        /// <summary>
        /// 发送联网请求
        /// </summary>
        public void SendActivateRequest()
        {
            // A new worker per request means each worker gets its handlers exactly once. Reusing
            // one worker would stack handlers, and RunWorkerAsync throws if that worker is still
            // busy.
            Worker = new BackgroundWorker();
            Worker.WorkerSupportsCancellation = true;
            Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised on the context
            // that called RunWorkerAsync, which is why the UI-bound properties are set only in the
            // completed handler.
            Worker.RunWorkerAsync();

        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            already = false;
            firstLine = DefaultInfo;
            try
            {
                // A requestResult of 2 means the service could connect: the success text is shown
                // and DialogResult becomes true. A value of 3 means failure: InfoExpired gets the
                // check-network-and-code text, any other code shows its Description, and
                // DialogResult becomes null. Any other value shows only a generic error text and
                // leaves DialogResult as it was.
                switch (requestResult)
                {
                    case 2://网络连接成功
                        ShowInfo = "激活成功，您现在可以开始正常使用云服务了。";
                        DialogResult = true;
                        return;
                    case 3://返回错误状态
                        if (netexcepion == NetException.InfoExpired)
                        {
                            ShowInfo = "请确认网络连接正常并且您的激活码是否有效。如有疑问请联系服务提供商。";
                        }
                        else
                        {
                            ShowInfo = "激活失败,错误(" + netexcepion.Description + ")。";
                        }
                        this.DialogResult = null;
                        return;
                    default:
                        ShowInfo = "激活异常";
                        return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown while building the message are shown in a message box. The
                // switch has only a default branch, so every value of netexcepion takes it.
                switch (netexcepion)
                {
                    default:
                        MessageBox.Show("退出异常" + ex.Message);
                        break;
                }
            }
        }

        /// <summary>
        /// 执行任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            OnlineActivationService notActivationService = new OnlineActivationService();
            try
            {
                //测试连接可用性
                if (notActivationService.IsConnectable())
                {
                    // When IsConnectable returns false, the result is set to 3 but netexcepion is
                    // not touched, so the completed handler reports whatever code netexcepion
                    // already held.
                    requestResult = 2;
                }
                else
                {
                    requestResult = 3;
                }
            }
            catch (Exception ex)
            {
                // Both branches store InfoExpired and the result 3 is set after them. The branches
                // differ only in the logged text, which carries the exception type, message and
                // stack trace.
                if (ex is System.IO.FileNotFoundException)
                {
                    BriraLin.RAC.Common.Log4Net.Error("注册失败：授权码不在有效期范围内或授权文件已失效：" + Environment.NewLine + ex.GetType().FullName
                            + Environment.NewLine + ex.Message
                            + Environment.NewLine + ex.StackTrace);
                    netexcepion = NetException.InfoExpired;
                }
                else
                {
                    BriraLin.RAC.Common.Log4Net.Error("注册失败：同步注册异常：" + Environment.NewLine + ex.GetType().FullName
                            + Environment.NewLine + ex.Message
                            + Environment.NewLine + ex.StackTrace);
                    netexcepion = NetException.InfoExpired;
                }
                requestResult = 3;
            }
        }

        #endregion
    }
}
