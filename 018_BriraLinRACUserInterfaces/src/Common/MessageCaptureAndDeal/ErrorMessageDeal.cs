using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common.MessageCaptureAndDeal
{
    /// <summary>
    /// The host's dialogs the error capture watches for (by their captions) and their OK button.
    /// </summary>
    public static class MsgStaticString
    {
        public const string IfObjectHasEditedByAnother = "对象已被其他用户编辑";
        public const string RevitDialogChinese = "错误 - 不能忽略";
        public const string RevitDialogEnglish = "Error - cannot be ignored";
        public const string OkButton = "确定";
    }

    /// <summary>
    /// The text a captured dialog holds when a model file cannot be opened.
    /// </summary>
    public static class StaticString
    {
        public const string CanNotOpenModelFilePath = "无法打开";
    }

    public static class ConstantClass
    {
        /// <summary>
        /// The message a window gets when the left mouse button goes down on it.
        /// </summary>
        public const int WM_LBUTTONDOWN = 0x0201;
    }

    /// <summary>
    /// A window's child buttons: found by caption and sent messages.
    /// </summary>
    public static class ButtonHandle
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindowEx(IntPtr hWndParent, IntPtr hWndChildAfter, string lpszClass, string lpszWindow);
    }

    /// <summary>
    /// The host's dialogs: found by caption, their text read, and the captured errors shown.
    /// </summary>
    public static class WindowsFunc
    {
        private delegate bool EnumChildProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool EnumChildWindows(IntPtr hWndParent, EnumChildProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        public static IntPtr FindWindowHwndByTitle(string className, string title)
        {
            return FindWindow(className, title);
        }

        /// <summary>
        /// The texts of the dialog's child windows, a line each.
        /// </summary>
        public static string GetDialogMessage(IntPtr dialog)
        {
            var texts = new List<string>();
            EnumChildWindows(dialog, (hWnd, lParam) =>
            {
                var text = new StringBuilder(1024);
                GetWindowText(hWnd, text, text.Capacity);
                if (text.Length > 0)
                {
                    texts.Add(text.ToString());
                }
                return true;
            }, IntPtr.Zero);
            return string.Join(Environment.NewLine, texts);
        }

        /// <summary>
        /// Shows the last error captured, briefly, on the add-in's UI thread.
        /// </summary>
        public static void ShowErrorNotice()
        {
            var message = ErrorMessageDeal.Instance.Messages.LastOrDefault();
            if (message == null || Application.Current == null)
            {
                return;
            }
            Application.Current.Dispatcher.BeginInvoke(new Action(() => MessageWindow.SildeShow(message, 3000)));
        }
    }

    /// <summary>
    /// The error messages captured from the host's dialogs; a message captured again is kept once, as
    /// the last.
    /// </summary>
    public class ErrorMessageDeal
    {
        private static readonly ErrorMessageDeal instance = new ErrorMessageDeal();
        private readonly List<string> _messages = new List<string>();

        public static ErrorMessageDeal Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Whether a round of checks is under way.
        /// </summary>
        public bool IsCapturing { get; internal set; }

        public IList<string> Messages
        {
            get
            {
                lock (_messages)
                {
                    return _messages.ToList();
                }
            }
        }

        public void Receive(string message)
        {
            lock (_messages)
            {
                _messages.Remove(message);
                _messages.Add(message);
            }
        }
    }

    /// <summary>
    /// A round of checks of the error capture begins and ends.
    /// </summary>
    public static class ErrorInformationExtensions
    {
        public static void Start(this ErrorInformation information)
        {
            ErrorMessageDeal.Instance.IsCapturing = true;
        }

        public static void Stop(this ErrorInformation information)
        {
            ErrorMessageDeal.Instance.IsCapturing = false;
        }
    }
}
