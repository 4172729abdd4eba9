using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Addins.Data
{
    /// <summary>
    /// The waiting indicator the commands open and close through MessageEvent&lt;WaitingPopup&gt;:
    /// a small window without buttons that stays on top while a command works.
    /// </summary>
    public class WaitingPopupWindow : BimWindowBase
    {
        private static WaitingPopupWindow _current;

        public WaitingPopupWindow()
        {
            Title = "请稍候";
            Width = 260;
            Height = 90;
            ResizeMode = ResizeMode.NoResize;
            WindowStyle = WindowStyle.ToolWindow;
            Topmost = true;
            ShowInTaskbar = false;
            Content = new TextBlock { Text = "正在处理，请稍候……", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        }

        /// <summary>
        /// The subscriber of MessageEvent&lt;WaitingPopup&gt;: Open shows the window (once), Close
        /// closes it.
        /// </summary>
        public static void Follow(WaitingPopup popup)
        {
            if (popup.State == WaitingPopup.WaitingState.Open)
            {
                Open();
            }
            else
            {
                Close(_current);
            }
        }

        private static void Open()
        {
            if (_current != null)
            {
                return;
            }
            _current = new WaitingPopupWindow();
            _current.Show();
        }

        private static void Close(WaitingPopupWindow window)
        {
            _current = null;
            if (window != null)
            {
                window.Close();
            }
        }
    }
}
