using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using BriraLin.Framework;
using BriraLin.RAC.Progress.Core;
using BriraLin.RAC.Progress.Core.Data;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBarIpc
{
    /// <summary>
    /// The add-in's side of the progress window (BriraLin.RAC.Progress.Server.exe, 014), which runs in
    /// its own process: started beside the add-in with this side's callback address and the address it
    /// serves IProgress on (named pipes), it shows the steps and each step's progress sent to it; its
    /// Cancel button comes back through IProgressBack and cancels the work.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
    public class ProgressWindowClient : IProgressBack, IDisposable
    {
        public const string ServerFileName = "BriraLin.RAC.Progress.Server.exe";

        /// <summary>
        /// How long the window's process may take to serve its pipe (its own calls time out after 30 s too).
        /// </summary>
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(30);

        private readonly IProgressable progressable;
        private IProgress server;
        private Process process;
        private ServiceHost callbackHost;
        private ChannelFactory<IProgress> factory;
        private int stepCount;

        /// <summary>
        /// Over the progress service of a window already reached.
        /// </summary>
        public ProgressWindowClient(IProgressable progressable, IProgress server)
        {
            this.progressable = progressable;
            this.server = server;
        }

        /// <summary>
        /// Starts the progress window for the work and listens for its Cancel; null when that can't be
        /// done (the work then runs without the window).
        /// </summary>
        public static ProgressWindowClient Open(IProgressable progressable)
        {
            string id = Process.GetCurrentProcess().Id + "-" + Guid.NewGuid().ToString("N");
            string callbackAddress = "net.pipe://localhost/Pipes/ProgressBack/" + id;
            string serviceAddress = "net.pipe://localhost/Pipes/ServiceProgress/" + id;
            var binding = new NetNamedPipeBinding { Security = { Mode = NetNamedPipeSecurityMode.Transport } };
            ProgressWindowClient client = null;
            try
            {
                var channels = new ChannelFactory<IProgress>(binding, serviceAddress);
                client = new ProgressWindowClient(progressable, channels.CreateChannel()) { factory = channels };
                client.callbackHost = new ServiceHost(client);
                client.callbackHost.AddServiceEndpoint(typeof(IProgressBack), binding, callbackAddress);
                client.callbackHost.Open();
                string folder = Path.GetDirectoryName(typeof(ProgressWindowClient).Assembly.Location);
                client.process = Process.Start(new ProcessStartInfo(Path.Combine(folder, ServerFileName), callbackAddress + " " + serviceAddress) { UseShellExecute = false });
                return client;
            }
            catch (Exception ex)
            {
                FrameworkSetting.Logger.Error("进度窗口无法启动", ex);
                if (client != null)
                {
                    client.Dispose();
                }
                return null;
            }
        }

        /// <summary>
        /// Shows the steps in the window, none started; a window process just started is waited for
        /// until it serves its pipe.
        /// </summary>
        public void Start(IList<string> steps)
        {
            stepCount = steps.Count;
            var waited = Stopwatch.StartNew();
            while (server != null)
            {
                try
                {
                    server.Start(steps);
                    return;
                }
                catch (EndpointNotFoundException ex)
                {
                    if (process == null || process.HasExited || waited.Elapsed > ConnectTimeout)
                    {
                        Lost(ex);
                        return;
                    }
                    Thread.Sleep(200);
                }
                catch (CommunicationException ex)
                {
                    Lost(ex);
                }
            }
        }

        /// <summary>
        /// The step of that 0-based index is being worked on (the ones before it are done), with its
        /// status text; an index past the last step: all are done. The bar shows the share of steps
        /// done.
        /// </summary>
        public void Report(int stepIndex, string id, string status)
        {
            Report(stepIndex, id, status, stepCount == 0 ? 100 : Math.Min(100, stepIndex * 100 / stepCount));
        }

        /// <summary>
        /// The same with the bar at that percent.
        /// </summary>
        public void Report(int stepIndex, string id, string status, int percent)
        {
            if (server == null)
            {
                return;
            }
            try
            {
                server.Progressing(percent, new StatusWithStepData { Id = id, Status = status, StepIndex = stepIndex });
            }
            catch (CommunicationException ex)
            {
                Lost(ex);
            }
            catch (TimeoutException ex)
            {
                Lost(ex);
            }
        }

        /// <summary>
        /// Runs the work as the one step named: each progress it reports is sent as it comes (the bar at its
        /// percent, its texts the status), and the step is done when the work ends.
        /// </summary>
        public void Run(IProgressable work, string step)
        {
            Start(new[] { step });
            EventHandler<ProgressChangedEventArgs> report = (sender, e) =>
                Report(0, step, e.UserState is string[] ? string.Join("\n", (string[])e.UserState) : Convert.ToString(e.UserState), e.ProgressPercentage);
            work.ProgressChangedEvent += report;
            try
            {
                work.DoWork();
            }
            finally
            {
                work.ProgressChangedEvent -= report;
            }
            Report(1, step, "完成");
        }

        /// <summary>
        /// The window's Cancel button: the work is cancelled.
        /// </summary>
        public void Cancel()
        {
            progressable.Cancel();
        }

        /// <summary>
        /// The window closes (its process ends) and stops listening.
        /// </summary>
        public void Dispose()
        {
            server = null;
            if (factory != null)
            {
                factory.Abort();
            }
            if (callbackHost != null)
            {
                callbackHost.Abort();
            }
            if (process != null && !process.HasExited && !process.CloseMainWindow())
            {
                process.Kill();
            }
        }

        /// <summary>
        /// The window can't be reached (closed, or never served): the work goes on without it.
        /// </summary>
        private void Lost(Exception ex)
        {
            FrameworkSetting.Logger.Error("进度窗口已断开", ex);
            server = null;
        }
    }
}
