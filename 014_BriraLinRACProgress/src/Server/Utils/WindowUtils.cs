using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.Progress.Server.Utils
{
    public class WindowUtils
    {
        /// <summary>
        /// Get the current extended style of the window
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        public static extern int GetWindowLong(System.IntPtr hWnd, int index);

        /// <summary>
        /// Change the extended style of the window
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(System.IntPtr hWnd, int index, int newStyle);

        /// <summary>
        /// Rewrites the extended style so the window is a tool window and drops the other four bits
        /// listed below.
        /// </summary>
        public static void SetWindowLong(System.IntPtr hWnd)
        {
            // Set window extended style to not show in ALT+TAB
            int windowStyle = GetWindowLong(hWnd, (int)WindowLongFlags.GWL_EXSTYLE);
            // Clearing and then setting the same bit leaves it set whatever it was before.
            windowStyle &= ~0x00000080; // hide with toolwindow style
            windowStyle |= 0x00000080;
            windowStyle &= ~0x00040000; // hide from taskbar
            windowStyle &= ~0x00200000;
            windowStyle &= ~0x00100000;
            windowStyle &= ~0x00400000;
            SetWindowLong(hWnd, (int)WindowLongFlags.GWL_EXSTYLE, windowStyle);
        }
    }
}
