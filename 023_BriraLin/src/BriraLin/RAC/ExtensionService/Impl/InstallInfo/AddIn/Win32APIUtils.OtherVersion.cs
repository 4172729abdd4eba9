/*
 * P/Invoke declarations for msi.dll and advapi32.dll, used to enumerate a component's client
 * products, read product properties, and open, query and close registry keys. A handle from
 * RegOpenKeyEx must be handed back to RegCloseKey.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public static class Win32APIUtils
    {
        #region Win32 API
        /// <summary>
        /// Writes the product code of client number index into product; callers step index from 0
        /// until a nonzero code returns, and the buffer must hold a GUID string.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern uint MsiEnumClients(string component, uint index, StringBuilder product);

        /// <summary>
        /// No CharSet is set, so strings marshal as ANSI. A zero return means success, and
        /// phkResult then holds the opened subkey handle.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegOpenKeyEx(UIntPtr hKey, string lpSubkey, int ulOptions,
           int samDesired, ref UIntPtr phkResult);

        /// <summary>
        /// 查询指定注册表键的信息
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(
            UIntPtr hKey,								//用RegOpenKeyEx返回的hKey值作为参数
            string lpValueName,							//传空字符串
            int lpResrved,								//传0
            ref uint lpType,                         	//所获得数据的类型，传一个无符号整数变量的引用
            StringBuilder lpData,                     	//用来存放所获得数据的缓冲区
           ref uint lpcbData							//所获得数据缓冲区的大小，将lpData的大小作为该参数的正确值传递进去
            );


        /// <summary>
        /// 查询指定注册表键的信息
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpResrved,
                ref uint lpType, ref uint lpData, ref uint lpcbData);

        /// <summary>
        /// 关闭注册表
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern long RegCloseKey(UIntPtr hKey);

        /// <summary>
        /// len goes in as the buffer size and comes back as the value length, so a value that does
        /// not fit can be read again with a bigger buffer.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern int MsiGetProductInfo(string product, string property, StringBuilder valueBuf, ref int len);
        #endregion
    }

}
