/*
 * Elevation helpers: test whether the current identity is in the Administrators role, relaunch
 * this executable through the shell's runas verb, and mark a button with the UAC shield.
 */
using System;
using System.Security.Principal;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BriraLin.Framework;
using BriraLin.Services;

namespace BriraLin.RunAs
{
    internal class RunAs
    {
        internal const int BCM_FIRST = 0x1600;
        /// <summary>
        /// 0x1600 + 0x000C gives 0x160C, the button message that sets the shield icon.
        /// </summary>
        internal const int BCM_SETSHIELD = (BCM_FIRST + 0x000C);

        [DllImport("user32")]
        public static extern uint SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

        /// <summary>
        /// 当前用户是否管理员。
        /// </summary>
        internal static bool IsAdmin()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            // Under UAC a non-elevated token reports false here, so Main takes the relaunch path.
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }
        /// <summary>
        /// 添加盾牌到按钮。
        /// </summary>
        internal static void AddShieldToButton(Button b)
        {
            // The system draws the shield only on system-styled buttons, so FlatStyle must be set
            // before the message is sent.
            b.FlatStyle = FlatStyle.System;
            SendMessage(b.Handle, BCM_SETSHIELD, 0, 0xFFFFFFFF);
        }
        /// <summary>
        /// 以管理员身份启动注册程序。
        /// </summary>
        internal static void RestartElevated()
        {
            ProcessStartInfo p = new ProcessStartInfo();
            // The runas verb is honoured only through ShellExecute, so this must be true.
            p.UseShellExecute = true;
            p.WorkingDirectory = Environment.CurrentDirectory;
            p.FileName = Application.ExecutablePath;
            p.Verb = "runas";
            try
            {
                Process.Start(p);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                MessageBox.Show(ex.Message, "图形控件注册失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Reached, for example, when the user declines the UAC prompt; this process
                // returns without calling Application.Exit.
                return;
            }
            Application.Exit();
        }
    }
}
