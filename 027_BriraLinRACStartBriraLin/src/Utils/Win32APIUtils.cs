/*
 * Wraps Windows Installer and registry functions for P/Invoke; callers open a key with
 * RegOpenKeyEx, read it with one of the RegQueryValueEx overloads, then release the handle with
 * RegCloseKey.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace BriraLin.RAC.StartBriraLin.Utils
{
    public static class Win32APIUtils
    {
        /// <summary>
        /// Lists products using a component: call with index 0, 1, 2… until a nonzero code ends the
        /// list, with room in product for a 38-character product code plus terminator.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern uint MsiEnumClients(
            String component,
            UInt32 index, 
            System.Text.StringBuilder product
            );

        /// <summary>
        /// len is in/out, passing the buffer's capacity and returning the length written.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern int MsiGetProductInfo(
            String product,
            String property,
            System.Text.StringBuilder valueBuf,
            ref int len
            );

        [DllImport("advapi32.dll")]
        public static extern int RegOpenKeyEx(
            UIntPtr hKey,
            String lpSubkey,
            int ulOptions,
            int samDesired,
            ref UIntPtr phkResult
            );

        /// <summary>
        /// Text-value overload; lpcbData counts bytes, not characters.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(
            UIntPtr hKey, 
            string lpValueName, 
            int lpResrved, 
            ref UInt32 lpType, 
            System.Text.StringBuilder lpData, 
            ref UInt32 lpcbData
            );

        /// <summary>
        /// DWORD overload; lpData gets the number and lpcbData should be 4.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(
            UIntPtr hKey, 
            string lpValueName, 
            int lpResrved, 
            ref UInt32 lpType, 
            ref UInt32 lpData, 
            ref UInt32 lpcbData
            );

        [DllImport("advapi32.dll")]
        public static extern long RegCloseKey(UIntPtr hKey);
    }
}
