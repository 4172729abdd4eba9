using System;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    /// <summary>
    /// The rest of WindowUtils: the callbacks the window enumerations take, and the text of the
    /// selection box of the host's project browser.
    /// </summary>
    public static partial class WindowUtils
    {
        public delegate bool EnumWindowProc(IntPtr hWnd, IntPtr lParam);

        public delegate bool WindowEnumDelegate(IntPtr hWnd, int lParam);

        /// <summary>
        /// The caption of the selection box in the host's project browser.
        /// </summary>
        public const string SelectionBoxClassName = "选择集";
    }
}
