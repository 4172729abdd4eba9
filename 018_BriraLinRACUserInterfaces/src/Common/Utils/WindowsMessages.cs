/*
 * Flag values; 7 holds the bits of both 2 and 4.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
	[Flags]
	public enum WindowsMessages
	{
		WM_SETFOCUS = 7,
		MOUSE_LEFT_DOWN = 2,
		MOUSE_lEFT_UP = 4
	}
}
