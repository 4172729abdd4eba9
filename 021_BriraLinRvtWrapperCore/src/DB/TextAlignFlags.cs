/*
 * Lists text alignment bits that can be combined; for example, left with top gives 64 + 512 = 576.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	[Flags]
	public enum TextAlignFlags
	{
		TEF_ALIGN_LEFT = 64,
		TEF_ALIGN_CENTER = 128,
		TEF_ALIGN_RIGHT = 256,
		TEF_ALIGN_TOP = 512,
		TEF_ALIGN_MIDDLE = 1024,
		TEF_ALIGN_BOTTOM = 2048
	}
}
