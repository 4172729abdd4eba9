using System;
using System.ServiceModel;
using System.Windows;

using BriraLin.RAC.Progress;
using BriraLin.RAC.Progress.Core;
using BriraLin.RAC.Progress.Server.Manager;
using BriraLin.RAC.Progress.Server.UI;

namespace BriraLin.RAC.Progress.Server
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private bool isConfigPartLoaded;

        public static void SimpleLog(string message)
        {

        }

        private ServiceHost host;

        /// <summary>
        /// Calling the base keeps the Startup event raised for any handlers attached to it. The
        /// caller may pass its callback address and the address to serve on (in that order); the
        /// progress service then listens, and its calls run on this UI thread.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (e.Args.Length >= 2)
            {
                ProgressBackManager.Instance.Start(e.Args[0], e.Args[1]);
            }
            host = new ServiceHost(ProgressBackManager.HostType);
            host.AddServiceEndpoint(typeof(IProgress), ProgressBackManager.HostBinding, ProgressBackManager.HostUriAddress);
            host.Open();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (host != null && host.State == CommunicationState.Opened)
            {
                host.Close();
            }
            base.OnExit(e);
        }
    }
}
