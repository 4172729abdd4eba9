/*
 * Lists leader styles, from LCS_NONE at 0 through LCS_TWO_SEG_LINE at 3.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum TextNoteLeaderStyles
	{
		LCS_NONE = 0,
		LCS_ONE_SEG_LINE,
		LCS_ONE_SEG_ARC,
		LCS_TWO_SEG_LINE
	}
}
