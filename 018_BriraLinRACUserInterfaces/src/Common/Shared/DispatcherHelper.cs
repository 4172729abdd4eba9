using System;
using System.Windows.Threading;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// Runs work on the add-in's UI thread (Revit's), whose dispatcher is the one of the thread that
    /// first uses this class: the add-in's start (LicenseManagerState.Start) does so on that thread.
    /// </summary>
    public static class DispatcherHelper
    {
        private static readonly Dispatcher mainDispatcher;

        static DispatcherHelper()
        {
            mainDispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Runs the action on the UI thread and returns when it is done.
        /// </summary>
        public static void MainThreadDispatcher(Action action)
        {
            if (mainDispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                mainDispatcher.Invoke(DispatcherPriority.Normal, action);
            }
        }

        /// <summary>
        /// Queues the action on the UI thread and returns at once.
        /// </summary>
        public static void BeginInvoke(Action action)
        {
            mainDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
        }
    }
}
