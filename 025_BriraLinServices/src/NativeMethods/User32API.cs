/*
 * Declares P/Invoke signatures into user32 for enumerating, finding and querying windows, sending
 * messages and changing focus. One managed wrapper packs two coordinates for WindowFromPoint.
 * Where SetLastError = true, callers can read the Win32 error with Marshal.GetLastWin32Error after
 * the call.
 */
using System;
using System.Runtime.InteropServices;

namespace BriraLin.Services.NativeMethods
{
	public static partial class User32API
    {
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool EnumWindows(EnumThreadWindowsCallback callPtr, IntPtr lPar);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint GetWindowThreadProcessId(HandleRef handle, out uint lpdwProcessId);

		[DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
		public static extern IntPtr GetWindow(HandleRef hWnd, GW uCmd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool IsWindow(HandleRef hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool IsWindowVisible(HandleRef hwnd);

		/// <summary>
		/// With ExactSpelling false and the default Ansi CharSet, the marshaller binds to
		/// FindWindowA and passes the strings as ANSI.
		/// </summary>
		[DllImport("user32.dll", ExactSpelling=false, SetLastError=true,CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

		[DllImport("user32.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr FindWindowEx(HandleRef parentHandle, HandleRef childAfter, String className, String windowTitle);

		[DllImport("user32.dll", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr BringWindowToTop(IntPtr hwnd);

		[DllImport("user32.dll", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetFocus();

		[DllImport("user32.dll", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetTopWindow(IntPtr hWnd);

		/// <summary>
		/// The native function takes an 8-byte POINT by value, x then y, and a long built as below
		/// has the same layout.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "WindowFromPoint", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WindowFromPointNative(long point);

		public static IntPtr WindowFromPoint(long xPoint, long yPoint)
		{
			// Each coordinate is cut to int first, and x goes through uint so that a negative x
			// doesn't sign-extend over y; x = -1, y = 2 gives 0x00000002FFFFFFFF.
			return WindowFromPointNative(((long)(int)yPoint << 32) | (uint)(int)xPoint);
		}

		/// <summary>
		/// The third argument fills the message's wParam slot, and the string, marshalled as ANSI,
		/// fills its lParam slot.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr lParam, string wParam);

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);
	}
}
