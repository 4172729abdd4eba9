/*
 * Registers a COM control in-process. It picks the library file for the OS bitness, loads it,
 * looks up its exported DllRegisterServer entry point and calls it. It can also report whether a
 * fixed CLSID key exists under HKEY_CLASSES_ROOT. FindPlatformFile resolves the path, and Register
 * runs the load, lookup, call and unload sequence, turning every failure into an error message
 * box. IsRegistered only reads the registry.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using BriraLin.Framework;
using BriraLin.Services;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BriraLin.RunAs
{
    internal static class DalvoTecLibRegister
    {
        /// <summary>
        /// 加载库。
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string lpFileName);
        /// <summary>
        /// 取得方法。
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);
        /// <summary>
        /// 释放库。
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);
        /// <summary>
        /// Matches the export's signature: no arguments and an integer status result.
        /// </summary>
        private delegate int FunDllRegisterServer();
        /// <summary>
        /// The executable folder is checked before the bin folder, so a copy beside the exe wins.
        /// </summary>
        private static string FindPlatformFile(string fileName)
        {
            string file = Path.Combine(FrameworkSetting.ExeFolder, fileName);
            if (File.Exists(file))
                return file;

            file = Path.Combine(FrameworkSetting.BinFolder, fileName);
            if (File.Exists(file))
                return file;

            // An empty result makes Register's File.Exists check fail, so the missing-file message
            // then shows an empty path.
            return string.Empty;
        }
        /// <summary>
        /// 注册。
        /// </summary>
        internal static void Register()
        {
            try
            {
                int osBit = Services.Services.GetOSBit();
                string file = DalvoTecLibRegister.FindPlatformFile(
                    osBit == 64 ? @"x64\TVisualCom4.x64" : @"x86\TVisualCom4.ocx");
                if (File.Exists(file) == false)
                    throw new Exception(string.Format("图形控件文件不存在：\n{0}", file));

                IntPtr libPtr = LoadLibrary(file);
                if (libPtr == IntPtr.Zero)
                    throw new Exception(string.Format("加载图形控件文件失败：\n{0}", file));

                IntPtr pDllRegisterServer = GetProcAddress(libPtr, "DllRegisterServer");
                if (pDllRegisterServer == IntPtr.Zero)
                {
                    // Releases the module before throwing so this path does not leave the
                    // LoadLibrary handle open.
                    FreeLibrary(libPtr);
                    throw new Exception(string.Format("图形控件函数没有找到：DllRegisterServer。\n{0}", file));
                }
                // Wraps the raw export address in a managed delegate so it can be invoked like a
                // method.
                FunDllRegisterServer register = (FunDllRegisterServer)Marshal.GetDelegateForFunctionPointer(
                    pDllRegisterServer, typeof(FunDllRegisterServer));
                register();
                FreeLibrary(libPtr);
            }
            catch (Exception ex)
            {
                // Every exception from lookup, loading or registration ends here, so Register
                // never throws to its caller.
                MessageBox.Show(ex.Message, "图形控件注册失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 是否已注册。
        /// </summary>
        internal static bool IsRegistered
        {
            get
            {
                bool result = false;
                // Only the key's existence counts as registered; none of its values or subkeys are
                // checked.
                RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey(
                    string.Format(@"CLSID\{0}\", @"{9976AF34-DA3B-4BFB-ACAD-C183E0CCB97F}"));
                if (clsidKey != null)
                {
                    // Closed immediately because nothing is read from the key.
                    clsidKey.Close();
                    result = true;
                }
                return result;
            }
        }
    }
}
