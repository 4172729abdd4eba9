/*
 * Extension methods on IAsyncResult block the calling thread until an asynchronous operation
 * finishes, pushing an animated status string through a caller-supplied callback while they wait.
 * Each public method only picks one of the fixed status texts and forwards to DisplayAllInfo,
 * which polls IsCompleted in a tight loop. When a BackgroundWorker and its DoWorkEventArgs are
 * both passed, a pending cancellation ends the wait early and is reported through the return value
 * and args.Cancel. The loop never sleeps, so the calling thread keeps a core busy until the
 * operation completes or is cancelled.
 */
using System;
using System.Windows.Controls;
using System.ComponentModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Utils
{
    public static class AsynInfoDisplayer
    {
        /// <summary>
        /// Status texts shown while waiting, with full-width stops appended by DisplayAllInfo;
        /// GetUpdateInfo and GetVersionInfo hold the same text.
        /// </summary>
        public const string ConnectingInfo = "正在连接服务器";
        public const string AttemptInfo = "正在联网尝试激活";
        public const string ActivatingInfo = "正在激活";
        public const string GetActivatedInfo = "正在尝试激活";
        public const string RegisteringInfo = "正在注册BriraLin账户";
        public const string LoginingInfo = "正在登陆";
        public const string RequestInfo = "正在申请";
        public const string GetServerTimeInfo = "正在获得服务器时间";
        public const string GetUpdateInfo = "正在获得更新信息";
        public const string GetPublishMinTime = "正在获得服务器发布日期";
        public const string GetVersionInfo = "正在获得更新信息";
        /// <summary>
        /// Every public wrapper returns true only when a worker and args were both supplied and the
        /// wait ended with args.Cancel set.
        /// </summary>
        public static bool Connecting(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, ConnectingInfo);
        }
        public static bool AttemptActivating(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, AttemptInfo);
        }
        public static bool DoActivating(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, ActivatingInfo);
        }
        public static bool GetingActivatedCode(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, GetActivatedInfo);
        }
        public static bool RegisteringAccount(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, RegisteringInfo);
        }
        public static bool LoginingAccount(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, LoginingInfo);
        }
        public static bool RequestingActivateCode(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, RequestInfo);
        }
        public static bool GettingServerTime(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, GetServerTimeInfo);
        }
        public static bool GettingPublishMinTime(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, GetPublishMinTime);
        }

        public static bool GettingVersionInfo(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, GetVersionInfo);
        }
        
        public static bool GettingUpdateInfo(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus)
        {
            return AsynInfoDisplayer.DisplayAllInfo(asyncResult, backgroundWorker, args, raiseStatus, GetUpdateInfo);
        }

        /// <summary>
        /// Only waits on IsCompleted and never ends the asynchronous operation, so the caller still
        /// calls the matching End method for the result or exception.
        /// </summary>
        private static bool DisplayAllInfo(this IAsyncResult asyncResult, BackgroundWorker backgroundWorker, DoWorkEventArgs args, Action<string> raiseStatus, string info)
        {
            int times = 0;
            int display = 0;
            while (!asyncResult.IsCompleted)
            {
                // Cancellation is checked only when worker and args are both non-null; otherwise
                // the loop runs until completion. On cancel it leaves at once, and the operation
                // may still be running.
                if (backgroundWorker != null && args != null && backgroundWorker.CancellationPending)
                {
                    args.Cancel = true;
                    break;
                }
                times++;
                // The status changes every 18,000,000 loop passes, so its rate depends on CPU
                // speed rather than elapsed time; raiseStatus must be non-null by the first tick.
                if (times == 18000000)
                {
                    times = 0;
                    display++;
                    // Trace: the first tick makes display 1, giving two stops; the second makes it
                    // 2, giving three stops and resetting the counter so the cycle repeats.
                    switch (display % 3)
                    {
                        case 0:
                            raiseStatus(info + "。");
                            break;
                        case 1:
                            raiseStatus(info + "。。");
                            break;
                        case 2:
                            display = 0;
                            raiseStatus(info + "。。。");
                            break;
                    }
                }
            }
            // An args.Cancel the caller had already set also yields true, even if the operation
            // completed normally.
            return (backgroundWorker != null && args != null) && args.Cancel;
        }
    }
}
