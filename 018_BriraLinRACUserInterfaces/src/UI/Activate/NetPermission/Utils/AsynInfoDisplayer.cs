/*
 * Extension methods on IAsyncResult for polling a pending asynchronous call from inside a
 * BackgroundWorker's DoWork handler. Each method passes a stage-specific waiting message from the
 * RME resources to DisplayIsCompleted. That helper flags cancellation, returns true once the call
 * has finished, and otherwise reports the message through the caller's callback and returns false.
 * A caller has to call again until it gets true or decides to stop.
 */
using BriraLin.RAC.UserInterfaces.Resources;
using System;
using System.ComponentModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Utils
{
    public static class AsynInfoDisplayer
    {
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
        /// Returns true once the connection attempt has completed. Otherwise it reports the
        /// connecting message and returns false.
        /// </summary>
        public static bool Connecting(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            return DisplayIsCompleted(ar, worker, e, aciton,
                RME.CheckLicense_WaitConnectingInfo);
        }

        public static bool AttemptActivating(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            return DisplayIsCompleted(ar, worker, e, aciton,
                RME.CheckLicense_WaitActivateInfo);
        }

        /// <summary>
        /// Shares its message with AttemptActivating, so the user sees the same text during both
        /// stages.
        /// </summary>
        public static bool DoActivating(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            return DisplayIsCompleted(ar, worker, e, aciton,
                RME.CheckLicense_WaitActivateInfo);
        }

        public static bool GetingActivatedCode(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            // The time prefix is computed on each call, so every poll reports a fresh local
            // timestamp in ToCnString format, followed by a comma and the activation message.
            return DisplayIsCompleted(ar, worker, e, aciton,
                DateTimeHelper.ToCnString(DateTime.Now) + "," + RME.CheckLicense_WaitActivateInfo);
        }

        public static bool RegisteringAccount(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            // Registering, logging in and requesting a code all use CheckLicense_WaitRequestInfo,
            // so these stages look alike to the user.
            return DisplayIsCompleted(ar, worker, e, aciton,
                RME.CheckLicense_WaitRequestInfo);
        }

        public static bool LoginingAccount(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            return DisplayIsCompleted(ar, worker, e, aciton,
                RME.CheckLicense_WaitRequestInfo);
        }

        public static bool RequestingActivateCode(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            return DisplayIsCompleted(ar, worker, e, aciton,
                   RME.CheckLicense_WaitRequestInfo);
        }

        public static bool GettingServerTime(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            // Each getter below pairs with its own resource message, so the text shows which
            // server query is still waiting.
            return DisplayIsCompleted(ar, worker, e, aciton,
                    RME.CheckLicense_WaitGetServerTime);
        }

        public static bool GettingPublishMinTime(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            return DisplayIsCompleted(ar, worker, e, aciton,
                    RME.CheckLicense_WaitGetPublishMinTime);
        }

        public static bool GettingVersionInfo(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            return DisplayIsCompleted(ar, worker, e, aciton,
                    RME.CheckLicense_WaitGetVersionInfo);
        }

        public static bool GettingUpdateInfo(this IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> aciton)
        {
            return DisplayIsCompleted(ar, worker, e, aciton,
                    RME.CheckLicense_WaitGetUpdateInfo);
        }

        private static bool DisplayIsCompleted(IAsyncResult ar, BackgroundWorker worker, DoWorkEventArgs e, Action<string> action, string state)
        {
            // Marks the DoWork result as cancelled but does not return early: completion is still
            // checked and the message may still be shown. The caller must check e.Cancel or
            // CancellationPending itself to leave its loop.
            if (worker.CancellationPending) e.Cancel = true;
            // A finished call returns true without calling the action, so no waiting text is sent
            // after completion.
            if (ar.IsCompleted)
            { return true; }
            // The action runs synchronously on the calling thread, normally the worker thread, and
            // only while the call is still pending.
            action(state);
            return false;
        }
    }
}
