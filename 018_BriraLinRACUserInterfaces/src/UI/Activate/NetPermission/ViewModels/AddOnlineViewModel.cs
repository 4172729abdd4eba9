/*
 * Lets the user retry an add-online request. RetryCommand starts a new background worker whose
 * work and completion handlers are this class's Worker_DoWork and Worker_RunWorkerCompleted.
 * CountDown and RetryEnable are plain bindable values that raise change notification on every
 * assignment, even when the value is unchanged.
 */
using BriraLin.RAC.UserInterfaces.RegServiceReference;
using Microsoft.Practices.Prism.ViewModel;
using System.Net.Sockets;
using System.Windows.Input;
using S = System.Threading;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.Utility;
using System.Windows;
using BriraLin.RAC.ExtensionService.Core.Data;



namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 用于控制在线无限制临时版更换的视图模型。
    /// </summary>
    internal partial class AddOnlineViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        public string CountDown
        {
            get
            {
                return countDown as string;
            }
            set
            {
                countDown = value;
                RaisePropertyChanged("CountDown");
            }
        }
        private object countDown;

        /// <summary>
        /// 获取或者设置重试启用状态。
        /// </summary>
        public bool RetryEnable
        {
            get
            {
                return retryEnable;
            }
            set
            {
                retryEnable = value; 
                RaisePropertyChanged("RetryEnable");
            }
        }
        private bool retryEnable;

        /// <summary>
        /// 获取或者设置重试命令对象。
        /// </summary>
        public System.Windows.Input.ICommand RetryCommand
        {
            get
            {
                if (retryCommand == null)
                    retryCommand = new RelayCommand(() => SendAddOnlineRequest());
                return retryCommand;
            }
            private set
            {
                this.retryCommand = value;
            }
        }
        private void SendAddOnlineRequest()
        {
            // Each call replaces Worker with a fresh instance, so handlers are attached once per
            // worker and a busy earlier worker is never restarted. The earlier worker is not
            // cancelled, so its completion handler still runs when it finishes.
            Worker = new BackgroundWorker();
            Worker.WorkerSupportsCancellation = true;
            Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            Worker.RunWorkerAsync();
        }

        private System.Windows.Input.ICommand retryCommand;
    }
}
