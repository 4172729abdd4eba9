/*
 * Exposes window focus, message pumping and delay helpers from the native NativeServices library,
 * along with static lifecycle methods. Init and Terminate have empty bodies, and
 * LoadPlateformLibrary always returns IntPtr.Zero.
 */
using BriraLin.Services.NativeMethods;
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace BriraLin.Services
{
    public class Services
    {
		[DllImport("NativeServices.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool WindowFocus(IntPtr wHandle);

		[DllImport("NativeServices.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern void DoEvents();

		[DllImport("NativeServices.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern void DoEventsTime(uint nMilliseconds);

		[DllImport("NativeServices.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Delay(uint nMilliseconds);

		public static void Init()
		{

		}

		public static void Terminate()
		{
			return;
		}

		public static IntPtr LoadPlateformLibrary(string baseName, string trier = null, string majier = null)
		{
			return IntPtr.Zero;
		}

		public static int GetOSBit()
		{
			// Reports the bitness of the current process: 4 × 8 = 32 or 8 × 8 = 64, so a 32-bit
			// process on 64-bit Windows gets 32.
			return IntPtr.Size * 8;
		}
	}
}
