/*
 * Installs a Windows hook on the current thread and, for each hooked message whose type equals
 * HookData.MsgType, calls HookEvent when the message's window passes the filters in HookProcedure.
 * Install must run before callbacks can arrive, and HookProcedure uses the handle it stores to
 * pass messages on through CallNextHookEx. HookData supplies the hook type, the message type and
 * the window that messages are compared against.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace BriraLin.RAC.UserInterfaces.Common
{
    public partial class ThreadHook
    {
        public Action HookEvent;
        private IntPtr hookHandle;
        protected readonly HookDataProvider HookData;
        /// <summary>
        /// Keeping the delegate in a field keeps it reachable as long as this object, so native
        /// code does not call a collected delegate.
        /// </summary>
        private HookProc hookProc;

        [DllImport("user32.dll",
                   CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SetWindowsHookEx(int idHook,
                                           HookProc lpfn, IntPtr hInstance, int threadId);
        [DllImport("user32.dll",
                   CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(IntPtr idHook,
                                              int nCode, int wParam, ref CWPSTRUCT lParam);
        [DllImport("user32.dll",
                   CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(IntPtr idHook);
        [DllImport("user32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, int ID);
        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// Field order follows the Win32 CWPSTRUCT layout the hook passes by reference; reordering
        /// would misread the message data.
        /// </summary>
        public struct CWPSTRUCT
        {
            public IntPtr lparam;
            public IntPtr wparam;
            public int message;
            public IntPtr hwnd;
        }

        public class HookDataProvider
        {
            public int HookType { get; set; }
            public int MsgType { get; set; }
            public IntPtr Handle { get; set; }
        }

        public ThreadHook(HookDataProvider hookData)
        {
            HookData = hookData;
            hookProc = HookProcedure;
        }

        public void Install()
        {
            // A zero module handle together with the current native thread id limits the hook to
            // this thread.
            hookHandle = SetWindowsHookEx(HookData.HookType,
                          hookProc, IntPtr.Zero, AppDomain.GetCurrentThreadId());
        }

        public void Uninstall()
        {
            UnhookWindowsHookEx(hookHandle);
        }

        protected virtual int HookProcedure(int nCode, int wParam, ref CWPSTRUCT lParam)
        {
            // Negative codes must be handed on untouched, as the hook chain requires.
            if (nCode < 0)
                return CallNextHookEx(hookHandle, nCode, wParam, ref lParam);

            if (lParam.message == HookData.MsgType)
            {
                // While a process of the hard-coded name runs, the message window must also be a
                // child or grandchild of HookData.Handle; otherwise only the thread check applies.
                if (Process.GetProcessesByName("Revit").Length > 0)
                {
                    // GetWindowThreadProcessId returns the id of the thread that created the
                    // window (the zero second argument asks for no process id), so this compares
                    // creating threads.
                    var processId = GetWindowThreadProcessId(lParam.hwnd, 0);

                    if (processId != GetWindowThreadProcessId(HookData.Handle, 0))
                    {
                        return CallNextHookEx(hookHandle, nCode, wParam, ref lParam);
                    }

                    if (GetParent(lParam.hwnd) != HookData.Handle)
                    {
                        if (GetParent(GetParent(lParam.hwnd)) != HookData.Handle)
                            return CallNextHookEx(hookHandle, nCode, wParam, ref lParam);
                    }
                }
                else
                {
                    var processId = GetWindowThreadProcessId(lParam.hwnd, 0);

                    if (processId != GetWindowThreadProcessId(HookData.Handle, 0))
                    {
                        return CallNextHookEx(hookHandle, nCode, wParam, ref lParam);
                    }
                }

                if (HookEvent != null)
                {
                    HookEvent();
                }
            }

            return CallNextHookEx(hookHandle, nCode, wParam, ref lParam);
        }
    }
}
