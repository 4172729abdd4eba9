using System;
using System.Globalization;
using System.Windows;
using System.Windows.Interop;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls
{
    /// <summary>The exterior-wall windows' shared parts: the screen's width, the host as owner.</summary>
    internal static class FindExternalWallsWindowParts
    {
        public static string ScreenWidth
        {
            get { return SystemParameters.PrimaryScreenWidth.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>The host's main window owns the window, so it stays in front of the host.</summary>
        public static void OwnByHost(Window window)
        {
            var helper = new WindowInteropHelper(window);
            if (helper.Owner == IntPtr.Zero)
            {
                helper.Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            }
        }
    }

    public partial class FindExternalWallsWindow
    {
        private AutoJudgeModeWindow autoJudgeModeWindow;

        /// <summary>
        /// The automatic judgement's window of this window (made on first use), which lists the walls
        /// judged exterior.
        /// </summary>
        internal AutoJudgeModeWindow autoJudgeWindow
        {
            get
            {
                if (autoJudgeModeWindow == null)
                {
                    autoJudgeModeWindow = BriraLin.Framework.MefContainer.Container == null ? new AutoJudgeModeWindow()
                        : BriraLin.Framework.MefContainer.Container.GetExportedValue<AutoJudgeModeWindow>();
                    autoJudgeModeWindow.Owner = this;
                }
                return autoJudgeModeWindow;
            }
        }

        private static string ScreenWidth
        {
            get { return FindExternalWallsWindowParts.ScreenWidth; }
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            FindExternalWallsWindowParts.OwnByHost(this);
        }
    }

    public partial class AutoJudgeModeWindow
    {
        private static string ScreenWidth
        {
            get { return FindExternalWallsWindowParts.ScreenWidth; }
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            FindExternalWallsWindowParts.OwnByHost(this);
        }
    }

    public partial class ManualJudgeModeWindow
    {
        private static string ScreenWidth
        {
            get { return FindExternalWallsWindowParts.ScreenWidth; }
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            FindExternalWallsWindowParts.OwnByHost(this);
        }

        /// <summary>The view model's colours and window are set once the window is shown.</summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.InitializeColour(ViewModel.EColor, ViewModel.IrColor, this);
            }
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.RequestSave();
            }
            DialogResult = true;
        }
    }
}
