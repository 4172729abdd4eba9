using System;
using System.Windows;

using BriraLin.RAC.Progress;
using BriraLin.RAC.Progress.Server.UI;

namespace BriraLin.RAC.Progress.Server
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private bool isConfigPartLoaded;

        public static void SimpleLog(string o)
        {

        }

        /// <summary>
        /// Calling the base keeps the Startup event raised for any handlers attached to it.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
        }
    }
}
