using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Utils
{
    /// <summary>
    /// The graphics window the statistics window is shown over: the host's (Revit's) main window,
    /// whose drawing area shows the components. When the statistics window goes away the graphics
    /// window is brought back to the top.
    /// </summary>
    public class OglWindow
    {
        private static IntPtr oglTop;

        public OglWindow()
        {
            Handle = Process.GetCurrentProcess().MainWindowHandle;
            oglTop = Handle;
        }

        /// <summary>
        /// The window handle of the graphics window.
        /// </summary>
        public IntPtr Handle { get; private set; }

        /// <summary>
        /// Brings the last graphics window a statistics window was shown over back to the top.
        /// </summary>
        public static void RetrieveOglTop()
        {
            if (oglTop != IntPtr.Zero)
            {
                SetForegroundWindow(oglTop);
            }
        }

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
