/*
 * P/Invoke declarations for Windows Installer and registry functions in msi.dll and advapi32.dll.
 * Each call returns the raw Win32 status code.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    using System;
    using System.Text;
    using System.Runtime.InteropServices;

    public static class Win32APIUtils
    {
        [DllImport("msi.dll")]
        public static extern uint MsiEnumClients(string szProductCode, uint dwProductClientIndex, StringBuilder lpProductBuf);
        [DllImport("msi.dll")]
        public static extern int MsiGetProductInfo(string szProductCode, string szValueName, StringBuilder lpValueBuf, ref int pcchValueBuf);
        /// <summary>
        /// The handles are UIntPtr, so predefined root keys can be passed in as raw handle values.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, ref UIntPtr hkResult);
        /// <summary>
        /// This overload reads string data into a StringBuilder. lpcbData passes the buffer size in
        /// bytes and returns the size of the data.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, ref uint lpType, StringBuilder lpData, ref uint lpcbData);
        /// <summary>
        /// This overload reads numeric data into a uint.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, ref uint lpType, ref uint lpData, ref uint lpcbData);
        [DllImport("advapi32.dll")]
        public static extern long RegCloseKey(UIntPtr hKey);
    }
}
