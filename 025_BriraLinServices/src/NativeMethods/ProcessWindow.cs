/*
 * Finds the top-level windows of one process id by passing every top-level window to an anonymous
 * EnumWindows callback that filters it. Each search method resets its own field, lets the callback
 * fill it, and returns it. The lists are therefore reused and refilled by every call. A window
 * counts as main when GetParent returns zero. The callbacks check IsWindow before and after
 * looking up the owning process, and stop the enumeration if the handle became invalid in between.
 * Process id 0 gives an empty result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BriraLin.Services.NativeMethods
{
    public class ProcessWindow
    {
        private readonly uint ProcessId;
        private readonly IList<IntPtr> windowHandles;
        private readonly IList<IntPtr> mainWindowHandles;
        /// <summary>
        /// The callback can't hand a value back through EnumWindows, so GetMainWindowHandle's
        /// callback writes its match here.
        /// </summary>
        private IntPtr mainWindowHandle;

        [DllImport("NativeServices.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool WindowFocus(IntPtr wHandle);

		public ProcessWindow(UInt32 processId)
        {
            this.ProcessId = processId;
            this.windowHandles = new List<IntPtr>();
            this.mainWindowHandles = new List<IntPtr>();
        }

		public IList<IntPtr> GetWindowHandleList()
        {
            // Returns a new empty list for id 0 and leaves earlier contents of windowHandles as
            // they were.
            if (ProcessId == 0)
            {
                return new List<IntPtr>();
            }
            // Cleared before enumerating because the same list instance is returned on every call,
            // so a list a caller got earlier changes too.
            this.windowHandles.Clear();
            User32API.EnumThreadWindowsCallback enumCallback = delegate(IntPtr hWnd, IntPtr lParam)
            {
                if (!IsWindow(hWnd))
                {
                    return true;
                }
                UInt32 processId;
                User32API.GetWindowThreadProcessId(new HandleRef(null, hWnd), out processId);
                // The window may have been destroyed during the lookup; returning false ends the
                // whole enumeration, not just this window.
                if (!IsWindow(hWnd))
                {
                    return false;
                }
                if ((processId == this.ProcessId) && this.IsMainWindow(hWnd))
                {
                    this.windowHandles.Add(hWnd);
                }
                return true;
            };
            User32API.EnumWindows(enumCallback, new IntPtr(0));
            return this.windowHandles;
        }

		/// <summary>
		/// Applies the same filter as GetWindowHandleList but fills the separate mainWindowHandles
		/// list.
		/// </summary>
		public IList<IntPtr> GetMainWindowHandleList()
		{
			if (ProcessId == 0)
			{
				return new List<IntPtr>();
			}

			this.mainWindowHandles.Clear();
			User32API.EnumThreadWindowsCallback enumCallback = delegate(IntPtr hWnd, IntPtr lParam)
			{
				if (!IsWindow(hWnd))
				{
					return true;
				}

				uint processID;
				User32API.GetWindowThreadProcessId(new HandleRef(null, hWnd), out processID);

				if (!IsWindow(hWnd))
				{
					return false;
				}

				if (processID == ProcessId)
				{
					if (IsMainWindow(hWnd))
					{
						this.mainWindowHandles.Add(hWnd);
					}
				}
				return true;
			};

			User32API.EnumWindows(enumCallback, new IntPtr(0));

			return mainWindowHandles;
		}

		/// <summary>
		/// look for the 1st main window, in the Z order.
		/// </summary>
		/// <returns>handle of the window</returns>
		public IntPtr GetMainWindowHandle()
		{
			// Reset first, so a search that finds nothing returns zero rather than the previous
			// match.
			this.mainWindowHandle = new IntPtr(0);

			User32API.EnumThreadWindowsCallback enumCallback = delegate(IntPtr hWnd, IntPtr lParam)
			{
				if (!IsWindow(hWnd))
				{
					return true;
				}

				GW cmdBack = GW.hWndNext;

				uint processId;
				uint threadId = User32API.GetWindowThreadProcessId(new HandleRef(null, hWnd), out processId);

				if (!IsWindow(hWnd))
				{
					return false;
				}

				// A walk starts only at a visible window of this process. GetWindow with hWndNext
				// then steps down the Z order while each window stays visible and in the same
				// process. The first window without a parent is taken.
				if (processId == this.ProcessId && User32API.IsWindowVisible(new HandleRef(null, hWnd)))
				{
					var hWndDes = hWnd;
					do 
					{
						if (IsMainWindow(hWndDes))
						{
							this.mainWindowHandle = hWndDes;
							// Returning false stops EnumWindows at the first match.
							return false;
						}

						hWndDes = User32API.GetWindow(new HandleRef(null, hWndDes), cmdBack);
						threadId = User32API.GetWindowThreadProcessId(new HandleRef(null, hWndDes), out processId);
					} while (processId == this.ProcessId && User32API.IsWindowVisible(new HandleRef(null, hWndDes)));
				}

				return true;
			};

			User32API.EnumWindows(enumCallback, new IntPtr(0));

			// Checked after enumeration, so id 0 returns zero whatever the callback stored.
			if (this.ProcessId == 0)
			{
				return new IntPtr(0);
			}

			return this.mainWindowHandle;
		}

		/// <summary>
		/// Is the window a main window? a top-level window without a parent
		/// </summary>
		/// <param name="hWnd"></param>
		/// <returns></returns>
		public bool IsMainWindow(IntPtr hWnd)
		{
			// GetParent also returns zero when it fails, for example on a destroyed handle.
			return User32API.GetParent(hWnd) == IntPtr.Zero;
		}

		/// <summary>
		/// is it a valid window handle
		/// </summary>
		/// <param name="hWnd"></param>
		/// <returns></returns>
		public bool IsWindow(IntPtr hWnd)
		{
			return User32API.IsWindow(new HandleRef(null, hWnd));
		}
	}
}
