using System;

namespace BriraLin.Services.NativeMethods
{
	public static partial class User32API
	{
		/// <summary>
		/// Called by EnumWindows for each top-level window; return false to stop.
		/// </summary>
		public delegate bool EnumThreadWindowsCallback(IntPtr hWnd, IntPtr lParam);
	}

	/// <summary>
	/// The relation GetWindow follows (Win32 GW_* values).
	/// </summary>
	public enum GW
	{
		hWndNext = 2,
	}
}
