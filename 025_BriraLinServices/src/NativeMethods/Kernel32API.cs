/*
 * Exposes the Win32 SetLastError call for setting the calling thread's last-error code.
 */
using System;
using System.Runtime.InteropServices;

namespace BriraLin.Services.NativeMethods
{
	public static class Kernel32API
    {
        [DllImport("kernel32.dll")]
        public static extern void SetLastError(UInt32 error);
	}
}
