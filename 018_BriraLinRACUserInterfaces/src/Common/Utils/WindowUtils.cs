/*
 * Wraps user32 calls to find Revit's child windows by their text, to lay windows over its drawing
 * area, and to show simple note dialogs. The static constructor runs first: it stores the
 * draw-area handle found by GetRevitDrawAreaHandle, then asks GetWindows for the windows titled
 * with three localized strings and keeps one handle for each. GetWindows walks the descendants of
 * RevitMdiClient and filters on exact window text, and IsShow, RefreshSelection and the
 * constructor all build on it. SetParentWindow ties a WPF window to the process main window and,
 * once it is loaded, makes it click-through and sizes it from the rectangle that
 * SetTheWindowLocatedAtDrawAreaUpLeft returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.Common.Dialogs;
using Window = System.Windows.Window;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    public static partial class WindowUtils
    {
        #region Win32 API

        /// <summary>
        /// Declarations of user32 entry points. GetWindowLong and SetFocus set the last error, so
        /// Marshal.GetLastWin32Error can report why one of them failed.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern int GetWindowRect(IntPtr hwnd, out Rect lpRect);

        [DllImport("user32.dll")]
        public static extern int IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool SetCursorPos(int X, int Y);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hWnd, IntPtr hWndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool IsWindowEnabled(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool CloseWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("user32.dll")]
        public static extern bool DestroyWindow(IntPtr hWnd);

        [DllImport("user32")]
        public static extern int EnumWindows(WindowEnumDelegate lpEnumFunc, int lParam);

        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref POINTt lParam);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        [DllImport("user32.dll")]
        public static extern int mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);

        [DllImport("user32.dll")]
        public static extern IntPtr GetActiveWindow();

        /// <summary>
        /// -2 is the insert-after value Win32 defines as HWND_NOTOPMOST;
        /// SetTheWindowLocatedAtDrawAreaUpLeft passes it to SetWindowPos.
        /// </summary>
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        public const uint TopmostFlags = 3U | 4U;

        #endregion

        #region property

        /// <summary>
        /// Filled by GetRevitDrawAreaHandle and left at IntPtr.Zero when no matching window is
        /// found; SetTheWindowLocatedAtDrawAreaUpLeft and SetRevitDrawAreaTopMost test for zero
        /// before using it.
        /// </summary>
        private static IntPtr RevitDrawArea;

        public static IntPtr RevitMdiClient { get; private set; }

        public static IntPtr RevitViewSetting { get; private set; }

        public static IntPtr RevitViewFirstSetting { get; private set; }

        public static IntPtr RevitWorkSet { get; private set; }

        #endregion

        #region constructor

        static WindowUtils()
        {
            // Must run before the lookups below so that RevitDrawArea is ready for any later
            // caller.
            GetRevitDrawAreaHandle();

            System.Collections.Generic.IList<System.IntPtr> viewSettingWindows = GetWindows(Localization.LoadString("ViewSetting"));
            if (viewSettingWindows == null || viewSettingWindows.Count == 0)
                WindowUtils.RevitViewSetting = IntPtr.Zero;
            // GetWindows always returns a list, and FirstOrDefault on an empty list yields
            // IntPtr.Zero, so each handle ends up zero when no window has that title; the same
            // holds for the two lookups that follow.
            WindowUtils.RevitViewSetting = viewSettingWindows.FirstOrDefault();

            IList<System.IntPtr> visibilityGraphicsWindows = GetWindows(Localization.LoadString("VisibilityGraphicsOverrides"));
            if (visibilityGraphicsWindows == null || visibilityGraphicsWindows.Count == 0)
                WindowUtils.RevitViewFirstSetting = IntPtr.Zero;
            WindowUtils.RevitViewFirstSetting = visibilityGraphicsWindows.FirstOrDefault();

            IList<System.IntPtr> worksetWindows = GetWindows(Localization.LoadString("Worksets"));
            if (worksetWindows == null || worksetWindows.Count == 0)
                WindowUtils.RevitWorkSet = IntPtr.Zero;
            WindowUtils.RevitWorkSet = worksetWindows.FirstOrDefault();            
        }

        #endregion

        #region Common methods

        /// <summary>
        /// Change the window to support mouse clicked pass through
        /// 改变PopupWindow,让鼠标的点击可以传到其下面的window
        /// </summary>
        /// <param name="hwnd"></param>
        public static void SetWindowLong(IntPtr hwnd)
        {
            //得到窗口原始扩展属性
            int lExtendedStyle = WindowUtils.GetWindowLong(hwnd, -20);
            // -20 selects the extended style word, so these bits are ORed into the existing
            // extended styles rather than replacing them.
            lExtendedStyle |= 32;//窗口透明
            lExtendedStyle |= 524288;//支持设置透明度
            //设置扩展属性              
            WindowUtils.SetWindowLong(hwnd, -20, lExtendedStyle);     
        }

        public static Rect SetTheWindowLocatedAtDrawAreaUpLeft()
        {
            // The handle being moved and restyled is the current process's main window, not a
            // window passed in by the caller.
            System.IntPtr intPtr = Process.GetCurrentProcess().MainWindowHandle;
            bool hasDrawArea;
            if (WindowUtils.RevitDrawArea != System.IntPtr.Zero)
            {
                // Index -16 selects the ordinary style word of each window; the bit is ORed in, so
                // the other style bits are kept.
                WindowUtils.SetWindowLong(intPtr, -16, WindowUtils.GetWindowLong(intPtr, -16) | 524288);
                WindowUtils.SetWindowLong(WindowUtils.RevitDrawArea, -16, WindowUtils.GetWindowLong(WindowUtils.RevitDrawArea, -16) | 524288);

                hasDrawArea = true;
            }
            else
            {
                hasDrawArea = false;
            }
            Rect result;
            if (!hasDrawArea)
            {
                // A default Rect has zero width and height, which SetParentWindow treats as "no
                // draw area" and skips resizing.
                result = default(Rect);
            }
            else
            {
                Rect rect;
                // The rectangle GetWindowRect reports for the draw area is used both to place the
                // main window and as the return value.
                WindowUtils.GetWindowRect(WindowUtils.RevitDrawArea, out rect);
                WindowUtils.SetWindowPos(intPtr, WindowUtils.HWND_NOTOPMOST, (int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height, 7U | 64U);
                result = rect;
            }
            return result;
        }

        /// <summary>
        /// 根据指定类名,窗体类别,查询所有匹配的窗体句柄
        /// </summary>
        /// <param name="name"></param>
        /// <param name="directChildrenOnly"></param>
        /// <returns></returns>
        public static IList<IntPtr> GetWindows(string name, bool directChildrenOnly = true)
        {
            var list = new List<IntPtr>();
            // The callback always returns true, so enumeration visits every window and the list
            // gathers all matches in enumeration order.
            EnumChildWindows(RevitMdiClient, (hWnd, lParam) =>
            {
                // Window text longer than the 256-character buffer is cut off, so such a title can
                // never equal a longer name.
                var sb = new StringBuilder(256);
                GetWindowText(hWnd, sb, 256);
                // A null or whitespace name skips the text filter. For example, GetWindows("")
                // returns every live direct child of RevitMdiClient.
                if (!string.IsNullOrWhiteSpace(name) && name != sb.ToString())
                    return true;

                // With directChildrenOnly true only direct children of RevitMdiClient count; with directChildrenOnly false any
                // descendant with matching text is returned.
                if (IsWindow(hWnd) == 0 || (directChildrenOnly && GetParent(hWnd) != RevitMdiClient))
                    return true;

                list.Add(hWnd);
                return true;
            }, IntPtr.Zero);
            return list;
        }

        public static bool IsShow(string str)
        {
            // True when at least one direct child of RevitMdiClient has exactly this text; a blank
            // string matches any direct child.
            return WindowUtils.GetWindows(str, true).Count > 0;
        }

        public static bool Show(IntPtr hWnd)
        {
            // 1 is the standard show-normal command, which shows the window and activates it.
            return WindowUtils.ShowWindow(hWnd, 1);
        }

        public static bool Hide(IntPtr hWnd)
        {
            // Win32 CloseWindow minimizes the window rather than destroying it; Close below is the
            // call that destroys it.
            return WindowUtils.CloseWindow(hWnd);
        }

        public static bool Close(IntPtr hWnd)
        {
            return WindowUtils.DestroyWindow(hWnd);
        }

        /// <summary>
        /// 设置window大小为一个屏的大小,并居中显示
        /// </summary>
        /// <param name="window"></param>
        public static void SetWindowFitScreen(Window window)
        {
            if (window == null)
            {
                return;
            }
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            // The window is inset by MinimizedGridWidth on each side. For example, a 1920-wide
            // screen with a value of 160 gives a width of 1920 − 320 = 1600.
            window.Width = SystemParameters.FullPrimaryScreenWidth - (SystemParameters.MinimizedGridWidth * 2);
            window.Height = SystemParameters.FullPrimaryScreenHeight - (SystemParameters.MinimizedGridWidth * 2);
            // The maximum size is the full primary screen, so the user can enlarge the window only
            // up to the screen itself.
            window.MaxWidth = SystemParameters.FullPrimaryScreenWidth;
            window.MaxHeight = SystemParameters.FullPrimaryScreenHeight;
        }

        public static IntPtr GetLevelParent(IntPtr hWnd, int level)
        {
            var p = hWnd;
            // Climbs at most level parents and stops early when the chain ends. Level 2 gives the
            // grandparent, level 0 or a negative level returns hWnd itself, and running off the
            // top returns IntPtr.Zero.
            while (level > 0 && p != IntPtr.Zero)
            {
                p = GetParent(p);
                level--;
            }

            return p;
        }

        /// <summary>
        /// 设置window的parent,使得window随Revit的变化而变化
        /// </summary>
        /// <param name="window"></param>
        public static void SetParentWindow(Window window)
        {
            // Setting Owner before the window is shown links it to the process main window; the
            // remaining setup waits until Loaded, when helper.Handle exists.
            var helper = new System.Windows.Interop.WindowInteropHelper(window) { Owner = Process.GetCurrentProcess().MainWindowHandle };
            window.Loaded += (s, e) =>
            {
                WindowUtils.SetWindowLong(helper.Handle);
                var parent = WindowUtils.SetTheWindowLocatedAtDrawAreaUpLeft();
                if (parent.Width <= 0 || parent.Height <= 0) return;
                window.Width = parent.Width;
                window.Height = parent.Height;
                // Top reads Y, so the window is placed 100 units above the reported rectangle. For
                // example, a rectangle at Y = 300 gives window.Top = 200, while Left is unchanged.
                parent.Y -= 100;
                window.Top = parent.Top;
                window.Left = parent.Left;
            };
        }

        /// <summary>
        /// 获得Revit中绘图窗体的Handle
        /// </summary>
        public static void GetRevitDrawAreaHandle()
        {
            var found = false;
            // The top-level window is found by its class name literal; if none exists,
            // RevitDrawArea keeps its previous value.
            var intPtr = FindWindow("Afx:00400000:0:0:0:0", null);

            if (intPtr == IntPtr.Zero) return;

            EnumChildWindows(intPtr, (p0, p1) =>
            {
                var builder = new StringBuilder(260);
                GetWindowText(p0, builder, builder.Capacity);
                // The first pass needs an exact match with the localized "SketchingPlane" text; on
                // a match, the draw area is taken as that window's third-level parent.
                if (Localization.LoadString("SketchingPlane") != builder.ToString())
                {
                    if (Localization.LoadString("SketchingPlane") != builder.ToString())
                    {
                        return true;
                    }
                }
                if (IsWindow(p0) == 0)
                {
                    return true;
                }

                RevitDrawArea = GetParent(GetParent(GetParent(p0)));
                found = true;
                // Returning true keeps the enumeration going, so when several windows match, the
                // last one visited decides RevitDrawArea.
                return true;
            }, new IntPtr());

            // The second pass runs only when the first pass matched nothing.
            if (found)
                return;

            EnumChildWindows(intPtr, (p0, p1) =>
            {
                var stringBuilder = new StringBuilder(260);
                GetWindowText(p0, stringBuilder, stringBuilder.Capacity);
                // This pass matches on containment rather than equality, and it uses the
                // second-level parent instead of the third.
                if (stringBuilder.ToString().Contains(Localization.LoadString("CadModeling")) ||
                    stringBuilder.ToString().Contains(Localization.LoadString("AnalyticalModeling")))
                {
                    if (IsWindow(p0) == 0)
                    {
                        return true;
                    }

                    RevitDrawArea = GetParent(GetParent(p0));
                    found = true;
                }
                return true;
            }, new IntPtr());
        }
        /// <summary>
        /// 设置Revit中绘图窗体置顶
        /// </summary>
        public static void SetRevitDrawAreaTopMost()
        {
            if (WindowUtils.RevitDrawArea != IntPtr.Zero)
            {
                Rect rect;
                WindowUtils.GetWindowRect(WindowUtils.RevitDrawArea, out rect);
                // Inserting after handle 0 (HWND_TOP) brings the draw area to the top of the
                // z-order, at the position and size GetWindowRect reported; nothing happens while
                // the handle is zero.
                WindowUtils.SetWindowPos(WindowUtils.RevitDrawArea, new IntPtr(0), (int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height, 3U);
            }
        }
        /// <summary>
        /// Refresh the Selection Section in the Revit Project Browser
        /// </summary>
        public static void RefreshSelection()
        {
            // GetWindows compares window text, so SelectionBoxClassName is matched against the
            // windows' titles among the direct children of RevitMdiClient.
            var selBox = WindowUtils.GetWindows(WindowUtils.SelectionBoxClassName, true);
            if (selBox.Count == 0)
                return;
            WindowUtils.SetFocus(selBox[0]);
            // Sends key code 123 down and then, with flag 2, up, so the just-focused window
            // receives a full key press.
            WindowUtils.keybd_event(123, 0, 0, 0);
            WindowUtils.keybd_event(123, 0, 2, 0);
        }
        /// <summary>
        /// 显示Text,text通过string.resource添加资源,内容格式为key###;###value例如“message.content###;###欢迎您使用Rac!”Title通过String.Resource添加资源
        /// </summary>
        /// <param name="text"></param>
        /// <param name="title"></param>
        public static void ShowNoteWithTextSource(string text, string title)
        {
            var noteBox = new NoteBox();
            noteBox.Title = title;
            // Empty pieces are dropped. For example, "message.content###;###Welcome" splits into
            // two parts and the content becomes "Welcome". Text without the separator leaves
            // Content unset, and a null text throws before any dialog appears.
            var list = text.Split(new[] { "###;###" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (list.Count > 1)
                noteBox.Content = list[list.Count - 1];
            noteBox.OK();
        }
        /// <summary>
        /// 显示Text,title为空时使用默认标题
        /// </summary>
        /// <param name="text"></param>
        /// <param name="title"></param>
        public static void ShowNote(string text, string title)
        {
            if (string.IsNullOrEmpty(title))
            {
                title = Localization.LoadString("Information");
            }
            var noteBox = new NoteBox();
            noteBox.Title = title;
            // Content is the raw text here, whereas ShowNoteWithTextSource keeps only the part
            // after the last separator.
            noteBox.Content = text;
            noteBox.OK();
        }

        #endregion
    }
}
