/*
 * Process-wide singleton that passes progress updates received over the pipe to subscribers and
 * handles cancellation in both directions. RaiseStatusByNamedPipe fires ProgressChangedEvent with
 * the singleton as sender, then calls OnStatusReceived. Setting IsCanceled to true closes the main
 * window on its dispatcher thread. CancelByView instead tells the caller to cancel through the
 * callback proxy, then closes the window.
 */
using System;
using System.ServiceModel;
using System.ComponentModel;
using System.Windows;
using BriraLin.RAC.Progress.Server.UI;
using BriraLin.RAC.Progress.Server.Manager;
using BriraLin.RAC.Progress.Server.Proxy;

namespace BriraLin.RAC.Progress.Server.Progress
{
    public partial class Progressable : IProgressable
    {
        static Progressable instance;

        private Progressable()
        { 
        }
        public static Progressable Instance 
        {
            get { return instance ?? (instance = new Progressable()); }
        }

        private EventHandler<ProgressChangedEventArgs> progressChanged;
        public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent
        {
            add { progressChanged += value; }
            remove { progressChanged -= value; }
        }
        public void RaiseStatusByNamedPipe(object sender, ProgressChangedEventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread cannot leave it
            // null between the check and the call.
            var handler = progressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
            this.OnStatusReceived(e);
        }

        bool isCanceled;
        public bool IsCanceled
        {
            get { return isCanceled; }
            set 
            {
                // Only a change of value has an effect, so setting true twice closes the window
                // once.
                if (isCanceled != value)
                {
                    isCanceled = value;
                    if (isCanceled)
                    {
                        // Invoke runs the close on the window's UI thread, because a WPF window
                        // may only be touched from the thread that owns it.
                        WindowManager.CurrentMainWindow.Dispatcher.Invoke((Action)delegate
                        {
                            WindowManager.CurrentMainWindow.Close();
                        });
                    }
                }
            }
        }

        public void CancelByView()
        {
            // The cancel call goes to the caller first; if it throws, the local close below does
            // not run.
            new ProgressBackClientProxy().Cancel();
            WindowManager.CurrentMainWindow.Close();
        }
    }
}
